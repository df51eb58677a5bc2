namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    /// <summary>
    /// Same shape as the withdrawal response: a flag plus a message.
    /// </summary>
    public class UserWithdrawalResponseDto
    {
        /// <summary>
        /// 冲校状态
        /// </summary>
        public bool WithdrawalStatus { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string WithdrawalMsg { get; set; }
    }
}
