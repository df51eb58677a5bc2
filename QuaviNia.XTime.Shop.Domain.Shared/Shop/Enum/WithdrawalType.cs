namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 提现方式
/// </summary>
public enum WithdrawalType
{
    /// <summary>
    /// 微信零钱
    /// </summary>
    WeChat = 1,

    /// <summary>
    /// 银行卡
    /// </summary>
    BankCard = 2
}
