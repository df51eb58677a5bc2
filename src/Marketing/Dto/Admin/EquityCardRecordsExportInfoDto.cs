namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录导出Dto
/// </summary>
public class EquityCardRecordsExportInfoDto : EquityCardRecordsExportDto
{
    /// <summary>
    /// 姓名
    /// </summary>
    public string UserName { get; set; }
    
    /// <summary>
    /// 开卡时间
    /// </summary>
    public string CreateDate { get; set; }
    
    /// <summary>
    /// UnionId
    /// </summary>
    public string UnionId { get; set; }
}
