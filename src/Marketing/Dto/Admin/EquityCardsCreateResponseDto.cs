namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡创建响应Dto
/// </summary>
[Serializable]
public class EquityCardsCreateResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Result { get; set; }
}
