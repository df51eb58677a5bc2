namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡删除响应Dto
/// </summary>
[Serializable]
public class EquityCardsDeleteResponseDto
{
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Result { get; set; }
}
