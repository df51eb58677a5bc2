/*
 * Carries a paged query for one site's shop coupons, filtered by CouponUseType, with paging
 * inherited from PagingBase; SiteCode must be 3 to 50 characters.
 */
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto;


public class GetUserShopCouponsRequestDto : PagingBase
{

    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }
    /// <summary>
    /// 是否可以使用
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(CouponUseType), ErrorMessage = "未知类型")]
    public CouponUseType CouponUseType { get; set; }
}
