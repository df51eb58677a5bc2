using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// Request to set the Status of one equity card.
/// </summary>
public class EquityCardsUpdateStatusRequestDto
{
    /// <summary>
    /// 权益卡ID
    /// </summary>
    public Guid EquityCardsId { get; set; }
    
    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }
}
