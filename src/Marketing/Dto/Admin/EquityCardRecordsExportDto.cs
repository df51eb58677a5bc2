namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录导出Dto
/// </summary>
public class EquityCardRecordsExportDto
{
    /// <summary>
    /// 姓名
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 权益卡号
    /// </summary>
    public string cardNum { get; set; }

    /// <summary>
    /// 联系方式
    /// </summary>
    public string mobile { get; set; }
    
    /// <summary>
    /// 宝宝性别
    /// </summary>
    public string babySex { get; set; }
    
    /// <summary>
    /// 宝宝姓名
    /// </summary>
    public string babyName { get; set; }
    
    /// <summary>
    /// 宝宝证件号
    /// </summary>
    public string babyCard { get; set; }
    
    /// <summary>
    /// 电子签章
    /// </summary>
    public string signatureImg { get; set; }
}
