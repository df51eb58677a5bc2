namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Four amounts returned side by side. This type computes none of them from the others.
    /// </summary>
    public class UserCapitalAccountsResponseDto
    {
        /// <summary>
        /// 余额
        /// </summary>
        public decimal Capital { get; set; }
        /// <summary>
        /// 可提现金额
        /// </summary>
        public decimal CapitalWithdrawal { get; set; }
        /// <summary>
        /// 不可提现金额
        /// </summary>
        public decimal CapitalNonWithdrawal { get; set; }
        /// <summary>
        /// 冻结金额
        /// </summary>
        public decimal FrozenCapital { get; set; }
    }
}
