using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分组修改数据传输类。
/// </summary>
public class DistributionGroupsUpdateRequestDto
{
    /// <summary>
    /// 分组名称。
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Name { get; set; }
} 
