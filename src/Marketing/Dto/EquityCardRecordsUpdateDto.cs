using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡领取记录修改实体类
/// </summary>
[Serializable]
public class EquityCardRecordsUpdateDto
{
    /// <summary>
    /// 权益Id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid RecordId { get; set; }
    
    /// <summary>
    /// 权益卡配置
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public EquityCardConfigDto Config { get; set; }

    /// <summary>
    /// 更新类型
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public EquityCardRecordsUpdateType UpdateType { get; set; }
}
