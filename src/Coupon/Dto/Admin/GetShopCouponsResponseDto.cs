using System;
using System.Collections.Generic;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Shop.Dto;

namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 获取优惠券响应数据传输类
/// </summary>
public class GetShopCouponsResponseDto
{
    /// <summary>
    /// Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }

    /// <summary>
    /// 优惠券类型
    /// </summary>
    public ShopCouponsType CouponsType { get; set; }

    /// <summary>
    /// 优惠券参数
    /// </summary>
    public decimal CouponsParam { get; set; }

    /// <summary>
    /// 优惠券条件
    /// </summary>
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
    public ValidityType ValidityType { get; set; }

    /// <summary>
    /// 优惠券期效数量
    /// </summary>
    public int ValidityCount { get; set; } = 0;

    /// <summary>
    /// 优惠券期效时间
    /// </summary>
    public DateTime ValidityTime { get; set; }

    /// <summary>
    /// 优惠券可用范围
    /// </summary>
    public ShopGoodsCouponsType ShopGoodsCouponsType { get; set; }

    /// <summary>
    /// 优惠券发放数量
    /// </summary>
    public int ReleaseCount { get; set; } = 0;

    /// <summary>
    /// 剩余优惠券数量
    /// </summary>
    public int RemainderCount { get; set; } = 0;

    /// <summary>
    /// 领取限制
    /// </summary>
    public ReceiveLimitDto ReceiveLimit { get; set; }

    /// <summary>
    /// 优惠券图片
    /// </summary>
    public string CouponsImage { get; set; }

    /// <summary>
    /// 优惠券状态
    /// 启用、禁用
    /// </summary>
    public Status Status { get; set; }

    /// <summary>
    /// 优惠券可用商品Sku Id信息
    /// </summary>
    public List<ShopGood> ShopGoodsInfo { get; set; }

}


/// <summary>
/// 优惠券可用商品信息
/// </summary>
public class ShopGood
{
    /// <summary>
    /// SkuId
    /// </summary>
    public Guid SkuId { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string GoodsName { get; set; }

    /// <summary>
    /// 规格
    /// </summary>
    public string Specifications { get; set; }

    /// <summary>
    /// 价格
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 库存
    /// </summary>
    public int Stock { get; set; }

    /// <summary>
    /// 图片
    /// </summary>
    public string Images { get; set; }
}
