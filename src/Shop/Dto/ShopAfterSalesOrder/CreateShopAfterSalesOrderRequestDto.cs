/*
 * Input for creating an after-sale order from a purchased order item. It combines site and channel
 * codes, the after-sale type and goods shipping status, the chosen reason id and written reason,
 * an optional message and images, the refund amount, and the order, order goods and SKU being
 * returned with a count. Validation comes from the data annotations on each property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Ids that must be supplied are declared nullable, so Required rejects them when omitted
    /// instead of accepting a default 0 or Guid.Empty. AfterSaleReason must be non-empty and at
    /// most 80 characters; Message may be null but is capped at 200. RefundMoney defaults to 0 and
    /// must be at least 0, so -1 fails. SkuCount must be at least 1, so 0 fails. UserAddressesId
    /// defaults to Guid.Empty when not given.
    /// </summary>
    public class CreateShopAfterSalesOrderRequestDto
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")] // 最大50个字符
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] // 最小3个字符
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")] // 最大50个字符
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] // 最小3个字符
        public string ChannelCode { get; set; }
        /// <summary>
        /// 售后状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleType), ErrorMessage = "未知类型")]
        public AfterSaleType AfterSaleType { get; set; }

        /// <summary>
        /// 物流状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleGoodsStatus), ErrorMessage = "未知类型")]
        public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }

        /// <summary>
        /// 售后原因Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public long? ReasonTextId { get; set; }

        /// <summary>
        /// 售后说明
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(80, ErrorMessage = "{0}长度不能超过{1}。")] // 最大80个字符
        public string AfterSaleReason { get; set; }

        /// <summary>
        /// 留言
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")] // 最大200个字符
        public string Message { get; set; }


        /// <summary>
        /// 上传图片 ["url1","url2"]
        /// </summary>
        public List<string> Images { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [Range(0, (double)decimal.MaxValue)]
        public decimal RefundMoney { get; set; } = 0.0M;

        /// <summary>
        /// 订单Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? OrderId { get; set; }

        /// <summary>
        /// 订单商品Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? OrderGoodsId { get; set; }

        /// <summary>
        /// SKUId
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? SkuId { get; set; }

        /// <summary>
        /// SKU数量
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(1, int.MaxValue)]
        public int SkuCount { get; set; }

        /// <summary>
        /// 用户地址Id
        /// </summary>
        public Guid UserAddressesId { get; set; } = Guid.Empty;

    }
}
