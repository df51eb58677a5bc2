using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 创建优惠券请求体
/// </summary>
public class CreateShopCouponsRequestDto
{
    /// <summary>
    /// 站点代码。
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Name { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string? Synopsis { get; set; }

    /// <summary>
    /// 优惠券类型
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(ShopCouponsType), ErrorMessage = "未知类型")]
    public ShopCouponsType CouponsType { get; set; }

    /// <summary>
    /// 优惠券参数
    /// </summary>
    [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public decimal CouponsParam { get; set; } = 0;

    /// <summary>
    /// 优惠券条件
    /// </summary>
    [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public decimal? CouponsCondition { get; set; }

    /// <summary>
    /// 发行开始时间
    /// </summary>
    public DateTime ReleaseStartTime { get; set; }

    /// <summary>
    /// 发行结束时间
    /// </summary>
    public DateTime ReleaseEndTime { get; set; }

    /// <summary>
    /// 优惠券期效类型
    /// </summary>
    [EnumDataType(typeof(ValidityType), ErrorMessage = "未知类型")]
    public ValidityType ValidityType { get; set; }

    /// <summary>
    /// 优惠券期效数量
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int ValidityCount { get; set; } = 0;

    /// <summary>
    /// 优惠券期效时间
    /// </summary>
    public DateTime ValidityTime { get; set; }

    /// <summary>
    /// 优惠券可用范围
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(ShopGoodsCouponsType), ErrorMessage = "未知类型")]
    public ShopGoodsCouponsType ShopGoodsCouponsType { get; set; }

    /// <summary>
    /// 优惠券发放数量
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int ReleaseCount { get; set; }

    /// <summary>
    /// 领取限制
    /// </summary>
    public ReceiveLimitDto ReceiveLimit { get; set; }

    /// <summary>
    /// 优惠券图片
    /// </summary>
    [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
    public string CouponsImage { get; set; }

    /// <summary>
    /// 优惠券状态
    /// </summary>
    [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
    public Status Status { get; set; } = Status.Enable;

    /// <summary>
    /// 优惠券可用商品Sku Id信息
    /// </summary>
    public List<Guid> ShopGoodsSkuId { get; set; }
}
