using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 获取订单（预支付返回）
/// </summary>
public class GetTotalOrderRequestDto
{
    /// <summary>
    /// 站点标识
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 总订单Id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid TotalOrderId { get; set; }
}
