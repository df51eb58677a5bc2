using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.Logistic
{
    /// <summary>
    /// 查询售后物流信息输入Dto
    /// </summary>
    public class GetAfterSaleOrderLogisticRequestDto
    {
        /// <summary>
        /// 售后订单Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]

        public Guid AfterSaleOrderId { get; set; }

        /// <summary>
        /// 售后订单记录Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid AfterSaleOrderRecordId { get; set; }

    }
}
