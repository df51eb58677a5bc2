namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡兑换创建响应Dto
/// </summary>
public class EquityCardExchangeCreateUpdateResponseDto
{
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Result { get; set; }
}
