using System;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// ShopOrdersDto and EquityCardsResponseDto come from the Marketing.Dto namespace.
    /// InvitationCount and Layer are plain ints with no bounds enforced here.
    /// </summary>
    public class InvitationCapitalCalRequestDto
    {
        /// <summary>
        /// 订单详情信息
        /// </summary>
        public ShopOrdersDto ShopOrderDto { get; set; }

        /// <summary>
        /// 受邀人
        /// </summary>
        public Guid InvitationUserId { get; set; }
        /// <summary>
        /// 受邀人总邀请人数
        /// </summary>
        public int InvitationCount { get; set; }
        /// <summary>
        /// 受邀人层级
        /// </summary>
        public int Layer { get; set; }
        /// <summary>
        /// 权益卡信息
        /// </summary>
        public EquityCardsResponseDto EquityCardsDto { get; set; }
    }
}
