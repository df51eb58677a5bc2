/*
 * Describes one marketing activity a goods item takes part in, with its time window, allowed
 * discount kinds, participating goods and discount settings.
 */
using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    public class MarketingInfoDto
    {
        public Guid Id { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string? Title { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string? Tage { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public ShopMarketingType Type { get; set; }
        /// <summary>
        /// 优惠卷
        /// </summary>
        public bool UseCoupon { get; set; }
        /// <summary>
        /// 立减金
        /// </summary>
        public bool UseReduction { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public bool UseRedeemPoints { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public List<string>? LevelIds { get; set; }
        /// <summary>
        /// Together with EndTime, bounds the activity's active period.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 商品加入类型
        /// </summary>
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }
        /// <summary>
        /// Per-SKU marketing entries; left null unless set, since it has no initializer.
        /// </summary>
        public List<MarketingGoodsDetailDto>? GoodsList { get; set; }
        /// <summary>
        /// 配置
        /// </summary>
        public object? MarketingConfig { get; set; }
        /// <summary>
        /// Configuration held as a raw string, alongside the object-typed MarketingConfig above.
        /// </summary>
        public string? Config { get; set; }
        /// <summary>
        /// Tiered full-discount rules, each giving a reached amount, a reduction and a level.
        /// </summary>
        public List<FullDiscountConfigDto>? MarketingDiscountConfig { get; set; }
        /// <summary>
        /// Nullable, so an absent value stays null instead of taking the first enum member.
        /// </summary>
        public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }
        public FullDiscountType? FullDiscountType { get; set; }

    }
}
