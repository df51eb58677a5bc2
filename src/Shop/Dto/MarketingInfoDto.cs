using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// Marketing activity as attached to an order line through ShopOrderGoodsDto.MarketingInfo. The
/// settings arrive twice, as MarketingConfig (object) and Config (string). LevelIds,
/// MarketingDiscountConfig and both strings have no initialiser, so they are null until assigned.
/// The two full-discount fields are nullable and can be absent.
/// </summary>
public class MarketingInfoDto
{
    public Guid Id { get; set; }
    
    public string Title { get; set; }
    
    public ShopMarketingType Type { get; set; }
    /// <summary>
    /// 使用优惠券
    /// </summary>
    public bool UseCoupon { get; set; }
    /// <summary>
    /// 使用满减
    /// </summary>
    public bool UseReduction { get; set; }
    /// <summary>
    /// 使用积分兑换
    /// </summary>
    public bool UseRedeemPoints { get; set; }
    /// <summary>
    /// 使用人群过滤条件
    /// </summary>
    public List<string> LevelIds { get; set; }
    
    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime StartTime { get; set; }
 
    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime EndTime { get; set; }
    /// <summary>
    /// 商品参与方式
    /// </summary>
    public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }
    /// <summary>
    /// 营销活动配置信息
    /// </summary>
    public object MarketingConfig { get; set; }
    /// <summary>
    /// 配置
    /// </summary>
    public string Config { get; set; }
    /// <summary>
    /// 营销活动优惠活动营业信息
    /// </summary>
    public List<ShopMarketingDiscountConfigDto> MarketingDiscountConfig { get; set; }
    /// <summary>
    /// 满折满减单位
    /// </summary>
    public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }
    /// <summary>
    /// 满折类型
    /// </summary>
    public FullDiscountType? FullDiscountType {get;set;}
}


/// <summary>
/// 拼团正常配置
/// </summary>
public class GroupByConfigDto
{
    /// <summary>
    /// No range attributes here, so zero or negative time limits and group sizes pass this DTO.
    /// </summary>
    public int GroupTimeLimit { get; set; }
    public int GroupNumber { get; set; }
    public bool IsAssembleGroup { get; set; }
}
/// <summary>
/// 第N件折扣配置
/// </summary>
public class NthDiscountConfigDto
{
    public int NthPiece { get; set; }
    /// <summary>
    /// Float, unlike the decimal money fields, so values can carry binary rounding error when
    /// combined with prices.
    /// </summary>
    public float Discount { get; set; }
    public ShopMarketingNthDiscountType DiscountType { get; set; }
    /// <summary>
    /// 是否限购同一商品
    /// </summary>
    public bool IsSameGoodDiscount { get; set; }
}

/// <summary>
/// 时间限时活动配置
/// </summary>
public class TimeLimitConfigDto
{
    
    /// <summary>
    /// 订单保留时间
    /// </summary>
    public int OrderExpire { get; set; }
    
    /// <summary>
    /// 是否可以分销
    /// </summary>
    public bool IsDistribution { get; set; }
    
    /// <summary>
    /// 是否计入购买数量
    /// </summary>
    public bool IsPurChase { get; set; }
    
    /// <summary>
    /// 限购数量
    /// </summary>
    public int LimitCount { get; set; }
    /// <summary>
    /// 超限类型
    /// </summary>
    public TimeLimitExceedBuyType ExceedBuyType { get; set; }
    
}
