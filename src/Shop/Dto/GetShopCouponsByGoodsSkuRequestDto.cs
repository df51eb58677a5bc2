using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// 根据商品sku获取可用优惠券
/// </summary>
public class GetShopCouponsByGoodsSkuRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 商品skuId
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid SkuId { get; set; }
}
