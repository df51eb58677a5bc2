using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 获取优惠券分页列表请求数据传输类
/// </summary>
public class GetShopCouponsPageRequestDto : PagingBase
{
    /// <summary>
    /// 站点代码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 优惠券类型
    /// </summary>
    [EnumDataType(typeof(ShopCouponsType), ErrorMessage = "未知类型")]
    public ShopCouponsType? CouponsType { get; set; }

    /// <summary>
    /// 搜索条件
    /// </summary>
    [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
    public string? Keyword { get; set; }
}
