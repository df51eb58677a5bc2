using System;

using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// TotalPayMoney is decimal and defaults to zero. TotalNo, SiteCode and ChannelCode may be
    /// null, while Id always holds a Guid value.
    /// </summary>
    public class ShopTotalOrdersRequestDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 总订单No
        /// </summary>
        public string? TotalNo { get; set; }
        /// <summary>
        /// 网站编号
        /// </summary>
        public string? SiteCode { get; set; }
        /// <summary>
        /// 渠道编号
        /// </summary>
        public string? ChannelCode { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal TotalPayMoney { get; set; }
    }
}
