using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// One full-discount tier. UnitType and ConfigType are null unless sent. NoCap starts false,
    /// and LimitCount and DiscountLevel start at 0, so a tier sent without these fields is capped
    /// and sits at level zero.
    /// </summary>
    public class FullDiscountConfigDto
    {
        /// <summary>
        /// 达到金额
        /// </summary>
        public decimal ReachedDiscountOrderAmount { get; set; }
        /// <summary>
        /// 消减金额
        /// </summary>
        public decimal Reduction { get; set; }
        /// <summary>
        /// 上限值类型
        /// </summary>
        public ShopMarketingDiscountConfigUnitType? UnitType { get; set; }
        /// <summary>
        /// 优惠配置类型
        /// </summary>
        public ShopMarketingFullDiscountConfigType? ConfigType { get; set; }
        /// <summary>
        /// 是否无上限
        /// </summary>
        public bool NoCap { get; set; } = false;
        /// <summary>
        /// 赠品id
        /// </summary>
        public Guid? PresentId { get; set; }
        /// <summary>
        /// 赠品名称
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// 限购达成次数（达多少份）
        /// </summary>
        public int LimitCount { get; set; } = 0;
        /// <summary>
        /// 折扣等级
        /// </summary>
        public int DiscountLevel { get; set; } = 0;
    }
}
