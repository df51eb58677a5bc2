/*
 * Request to move an after-sale order to a new status, with an optional message of up to 200
 * characters and optional return shipment details. AfterSaleStatus must be a defined enum member;
 * LogisticsId and LogisticsNo default to Guid.Empty and an empty string, so requests without
 * shipment details carry those values rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleStatusChangeRequestDto
    {
        /// <summary>
        /// 订单售后状态枚举
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleStatus), ErrorMessage = "未知类型")]
        public AfterSaleStatus AfterSaleStatus { get; set; }

        /// <summary>
        /// 留言
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")] // 最大200个字符
        public string Message { get; set; }

        //物流信息 start
        /// <summary>
        /// 物流
        /// </summary>
        public Guid LogisticsId { get; set; } = Guid.Empty;

        /// <summary>
        /// 物流编码
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")] // 最大200个字符
        public string LogisticsNo { get; set; } = string.Empty;

    }
}
