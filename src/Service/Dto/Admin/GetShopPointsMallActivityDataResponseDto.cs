using System;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// Admin statistics for one points-mall activity. Every counter starts at 0, so an activity
    /// with no orders or exchanges returns zeros rather than missing values. RemainderCount is the
    /// number of shares still left to exchange.
    /// </summary>
    public class GetShopPointsMallActivityDataResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 总兑换用户（即参与用户：直接购买只有成功支付的才算）
        /// </summary>
        public int TotalUser { get; set; } = 0;
        /// <summary>
        /// 总订单数（有赞已创建有效订单数，防止重复兑换已创建订单超过活动结束时间在活动结束后仍可以支付订单）
        /// </summary>
        public int TotalOrder { get; set; } = 0;
        /// <summary>
        /// 总兑换订单金额（基于总支付订单计算）
        /// </summary>
        public decimal TotalOrderMoney { get; set; } = 0;
        /// <summary>
        /// 已兑换商品份数（包含活动期间送出份数和历史已兑换份数）
        /// </summary>
        public int ExchangeCount { get; set; } = 0;

        /// <summary>
        /// 剩余可兑换份数
        /// </summary>
        public int RemainderCount { get; set; } = 0;
    }
}
