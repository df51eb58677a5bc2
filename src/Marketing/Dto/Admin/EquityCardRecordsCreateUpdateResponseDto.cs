namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录创建响应Dto
/// </summary>
public class EquityCardRecordsCreateUpdateResponseDto
{
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Result { get; set; }

    /// <summary>
    /// 权益卡记录Id
    /// </summary>
    public Guid RecordId { get; set; }
}
