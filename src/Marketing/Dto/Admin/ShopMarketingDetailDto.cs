using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销详情 
    /// </summary>
    [Serializable]
    public class ShopMarketingDetailDto : EntityDto<Guid>
    {
        /// <summary>
        /// 课程Session对应主键
        /// </summary>
        public Guid? MarketingSessionId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>
        public string ImgUrl { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// 订单过期时间，半个小时
        /// </summary>
        public int OrderExpire { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 营销简介
        /// </summary>
        public string Introduce { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public List<ShopMarketingLevelsDto> LevelInfos { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 是否支持优惠券
        /// </summary>
        public bool UseCoupon { get; set; }

        /// <summary>
        /// 是否支持折扣
        /// </summary>
        public bool UseReduction { get; set; }

        /// <summary>
        /// 是否支持积分
        /// </summary>
        public bool UseRedeemPoints { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public object Config { get; set; }

        /// <summary>
        /// 商品加入方式：
        /// </summary>
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<ShopMarketingGoodsDto> GoodsList { get; set; }

        /// <summary>
        /// 达标后商品列表
        /// </summary>
        public List<ShopMarketingReachStanderGoodsDto> ReachStanderGoodsList { get; set; }


        /// <summary>
        /// 优惠配置
        /// </summary>
        public List<ShopMarketingDiscountConfigDto> DiscountConfigs { get; set; }


        /// <summary>
        /// 折扣类型
        /// </summary>
        public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public FullDiscountType? FullDiscountType { get; set; }

        /// <summary>
        /// 是否推荐
        /// </summary>
        public bool IsRecommend { get; set; } 

    }

    /// <summary>
    /// Read-side goods entry, used both in GoodsList and inside each ReachStanderGoodsList group.
    /// The type, SKU and price fields are nullable here, while Discount, ReduceMoney, PresentPrice
    /// and Stock are not, so a zero in those can mean either unset or a real zero.
    /// </summary>
    [Serializable]
    public class ShopMarketingGoodsDto
    {
        /// <summary>
        /// Id of this entry itself, kept apart from GoodsId and SkuId, which point at the goods and
        /// its SKU.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public ShopMarketingGoodType? GoodType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingDiscountType? DiscountType { get; set; }

        /// <summary>
        /// Nullable here, although the create and update DTOs require it, so readers must handle a
        /// missing goods id.
        /// </summary>
        public Guid? GoodsId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nullable like GoodsId; SkuName and Specifications describe this SKU when it is present.
        /// </summary>
        public Guid? SkuId { get; set; }

        /// <summary>
        /// 加入sku名称
        /// </summary>
        public string SkuName { get; set; }

        /// <summary>
        /// 规格参数 格式：[{"id": 1, "name": "颜色","value":"红色"},{"id": 1, "name": "颜色","value":"绿色"}]
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal? MarketPrice { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// 商品标题，不带sku
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 商品缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 商品轮播图
        /// </summary>
        public string Images { get; set; }

        /// <summary>
        /// 折扣比例，用于“折扣”优惠方式
        /// </summary>
        public float Discount { get; set; }

        /// <summary>
        /// 优惠减去的金额，用于“折扣”，“减价优惠”两种优惠方式
        /// </summary>
        public decimal ReduceMoney { get; set; }

        /// <summary>
        /// 优惠后价格
        /// </summary>
        public decimal PresentPrice { get; set; }


        /// <summary>
        /// 库存，用于限时购，秒杀活动 （默认：不限制）
        /// </summary>
        public int Stock { get; set; }




        /// <summary>
        /// 达标之后的商品跳转链接（必须带http:// 或 https://）
        /// </summary>
        public string HtmlUrl { get; set; }


        /// <summary>
        /// 折扣级别
        /// </summary>
        public int DiscountLevel { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }



    }
    /// <summary>
    /// Id and display name of a member level. ShopMarketingUpdateDto sends only the ids in
    /// LevelIds; Name appears only on this read side.
    /// </summary>
    [Serializable]
    public class ShopMarketingLevelsDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Groups the goods unlocked after reaching a standard under one DiscountLevel. Each inner item
    /// also carries its own DiscountLevel, the same field name used by
    /// ShopMarketingDiscountConfigDto.
    /// </summary>
    [Serializable]
    public class ShopMarketingReachStanderGoodsDto
    {
        /// <summary>
        /// 折扣级别
        /// </summary>
        public int DiscountLevel { get; set; }
        /// <summary>
        /// Reuses ShopMarketingGoodsDto, so these items carry the full price and stock fields.
        /// </summary>
        public List<ShopMarketingGoodsDto> GoodsList { get; set; }
    }

}
