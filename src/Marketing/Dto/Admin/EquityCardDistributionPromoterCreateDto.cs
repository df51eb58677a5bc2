using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销推广人创建请求Dto
/// </summary>
public class EquityCardDistributionPromoterCreateDto
{
    /// <summary>
    /// 站点Id
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public Guid SiteId { get; set; }

    /// <summary>
    /// 手机号
    /// </summary>
    [RegularExpression("^1[3456789]\\d{9}$", ErrorMessage = ValidationMessage.FieldNotMatch)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string Mobile { get; set; }

    /// <summary>
    /// 分组Id
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public Guid? GroupId { get; set; }
}
