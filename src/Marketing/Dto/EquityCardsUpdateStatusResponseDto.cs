namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡修改状态实体类
/// </summary>
public class EquityCardsUpdateStatusResponseDto
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public bool Result { get; set; }
}
