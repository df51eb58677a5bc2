using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// FixedPostage and DeliveryTemplateId are both nullable, so readers must handle either one
    /// being absent whatever PostageType holds.
    /// </summary>
    public class DeliveryConfitDto
    {
        /// <summary>
        /// 快递方式
        /// </summary>
        public List<DeliveryType> DeliveryTypes { get; set; }

        /// <summary>
        /// 邮费类型
        /// </summary>
        public PostageType PostageType { get; set; }

        /// <summary>
        /// 固定费用
        /// </summary>
        public decimal? FixedPostage { get; set; }

        /// <summary>
        /// 物流模板Id
        /// </summary>
        public Guid? DeliveryTemplateId { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public string DeliverTime { get; set; }
    }
}
