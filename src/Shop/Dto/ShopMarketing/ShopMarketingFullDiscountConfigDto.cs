/*
 * Groups full-reduction discount tiers with the unit type and discount type set for the whole
 * activity.
 */
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    public class ShopMarketingFullDiscountConfigDto
    {
        /// <summary>
        /// Each tier also has its own nullable UnitType and ConfigType.
        /// </summary>
        public List<ShopMarketingDiscountConfigDto> DiscountConfigs { get; set; }

        /// <summary>
        /// 满减折扣
        /// 单位类型
        /// </summary>
        public ShopMarketingDiscountConfigUnitType FullDiscountUnitType { get; set; }

        /// <summary>
        /// 满减折扣
        /// 优惠类型
        /// </summary>
        public FullDiscountType FullDiscountType { get; set; }
    }
}
