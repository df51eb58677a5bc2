using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销分页查询响应 
    /// </summary>
    [Serializable]
    public class ShopMarketingPageResponseDto
    {
        /// <summary>
        /// Key of the marketing record. The statistic fields below are nullable, so a missing
        /// figure can be told apart from a real zero.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public ShopMarketingStatus Status { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 参与人数
        /// </summary>
        public int? NumberOfParticipants { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public int? NumberOfOrders { get; set; }

        /// <summary>
        /// 支付总额
        /// </summary>
        public decimal? PaymentAmount { get; set; }

        /// <summary>
        /// 浏览次数
        /// </summary>
        public int? NumberOfViews { get; set; }

        /// <summary>
        /// 分享数量
        /// </summary>
        public int? NumberOfShares { get; set; }

    }
}
