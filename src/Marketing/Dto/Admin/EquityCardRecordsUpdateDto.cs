using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录更新Dto
/// </summary>
[Serializable]
public class EquityCardRecordsUpdateDto
{
    /// <summary>
    /// Id
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public Guid RecordId { get; set; }
    
    /// <summary>
    /// 配置
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public EquityCardConfigDto Config { get; set; }

    /// <summary>
    /// 更新类型
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public EquityCardRecordsUpdateType UpdateType { get; set; }
}
