using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 修改总订单备注请求Dto
/// </summary>
public class UpdateOrderRemarkRequestDto
{
    /// <summary>
    /// 备注
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Remark { get; set; }
}
