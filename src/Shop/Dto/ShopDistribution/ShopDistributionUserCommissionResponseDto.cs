namespace QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution
{
    /// <summary>
    /// Commission summary for one user, split into withdrawal, pending-audit and settlement amounts
    /// plus order and member counts. Fields left unset report 0.
    /// </summary>
    public class ShopDistributionUserCommissionResponseDto
    {
        /// <summary>
        /// 可提现余额
        /// </summary>
        public decimal WithdrawalBalance { get; set; } = 0;

        /// <summary>
        /// 待提现佣金
        /// </summary>
        public decimal PendingWithdrawalCommission { get; set; } = 0;

        /// <summary>
        /// 总佣金
        /// </summary>
        public decimal TotalCommission { get; set; } = 0;

        /// <summary>
        /// 待审批提现
        /// </summary>
        public decimal PendingAuditWithdrawal { get; set; } = 0;

        /// <summary>
        /// 提现佣金
        /// </summary>
        public decimal WithdrawalCommission { get; set; } = 0;

        /// <summary>
        /// 待结算佣金
        /// </summary>
        public decimal PendingSettlementCommission { get; set; } = 0;

        /// <summary>
        /// 分销订单数量
        /// </summary>
        public int DistributionOrderCount { get; set; } = 0;
        /// <summary>
        /// 分销成员数量
        /// </summary>
        public int DistributionMemberCount { get; set; } = 0;
    }
}
