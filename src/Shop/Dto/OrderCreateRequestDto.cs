/*
 * Describes an order to be placed: site and channel codes, order kind, delivery, address, points,
 * an optional coupon and extra information, plus one OrderGoodsSkuDto per SKU bought with its
 * count and optional marketing link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// [Required] rejects null, empty or whitespace SiteCode and ChannelCode, while CouponsId and
    /// each GroupSolitaireId default to Guid.Empty, not null, when omitted.
    /// </summary>
    public class OrderCreateRequestDto
    {
        /// <summary>
        /// 站点Code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道Code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public OrderType Type { get; set; }

        /// <summary>
        /// 订单分类
        /// </summary>
        public OrderCategory Category { get; set; }

        /// <summary>
        /// 快递方式
        /// </summary>
        public DeliveryType DeliveryType { get; set; }

        /// <summary>
        /// 卖家留言
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 收货地址
        /// </summary>
        public Guid UserAddressesId { get; set; }

        /// <summary>
        /// 积分掉多少钱
        /// </summary>
        public int UsedPoints { get; set; }

        /// <summary>
        /// 购买人当天可访问用券ID
        /// </summary>
        public Guid CouponsId { get; set; } = Guid.Empty;

        /// <summary>
        /// 附加信息
        /// </summary>
        public List<OrderGoodsAdditionalInformationDto> AdditionalInformation { get; set; }

        /// <summary>
        /// 商品集合（即使一个SKU也需要传递）
        /// </summary>
        public List<OrderGoodsSkuDto> OrderGoodsSkuDtos { get; set; }
    }

    public class OrderGoodsSkuDto
    {
        public Guid SKUId { get; set; }

        /// <summary>
        /// Number of units of SKUId to buy; this type puts no lower bound on it.
        /// </summary>
        public int SKUGoodsCount { get; set; }

        /// <summary>
        /// Optional; null leaves the line without a marketing id, and MarketingType below is
        /// likewise nullable.
        /// </summary>
        public Guid? MarketingId { get; set; }

        public ShopMarketingType? MarketingType { get; set; }

        /// <summary>
        /// 团长拼团Id（若团拼则传订单拼团的Id，否则为空）
        /// </summary>
        public Guid GroupSolitaireId { get; set; } = Guid.Empty;
    }
}
