using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn;

/// <summary>
/// 补签
/// </summary>
public class SupplementSignInRequestDto
{
    /// <summary>
    /// 站点标识
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 补签日期
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public DateTime SignTime { get; set; }
}
