/*
 * Public config for one discount tier. ReachedDiscountOrderAmount holds the amount to reach, and
 * UnitType, ConfigType, PresentId and Name are nullable extras. Reduction is a plain property kept
 * in an explicit backing field.
 */
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    public class ShopMarketingDiscountConfigDto
    {
        /// <summary>
        /// 达到金额
        /// </summary>
        public decimal ReachedDiscountOrderAmount { get; set; }
        /// <summary>
        /// 优惠单位类型，扣减金额、折扣
        /// </summary>
        public ShopMarketingDiscountConfigUnitType? UnitType { get; set; }

        /// <summary>
        /// This backing field starts at 0, so Reduction reads 0 until it is assigned.
        /// </summary>
        private decimal reduction = 0;
        /// <summary>
        /// 满减满折-减多少钱、折扣比例
        /// </summary>
        public decimal Reduction
        {
            // The getter returns the stored field unchanged.
            get
            {
                return reduction;
            }
            // The setter stores the value as given. It does no rounding or range check, so a
            // negative or fractional value is kept.
            set
            {
                reduction = value;
            }
        }
        /// <summary>
        /// 减重配置类型
        /// </summary>
        public ShopMarketingFullDiscountConfigType? ConfigType { get; set; }
        
        /// <summary>
        /// 赠品Id
        /// </summary>
        public Guid? PresentId { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// Both flags default to false and 0 when they are absent from the payload.
        /// </summary>
        public bool NoCap { get; set; } = false;
        public int LimitCount { get; set; } = 0;
        
        /// <summary>
        /// 滿折
        /// </summary>
        public int DiscountLevel { get; set; } = 0;
    }
}
