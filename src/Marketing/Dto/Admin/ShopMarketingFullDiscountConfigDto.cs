/*
 * Groups the full-discount settings that ShopMarketingDetailDto and ShopMarketingUpdateDto also
 * carry as flat fields: a list of ShopMarketingDiscountConfigDto tiers plus nullable unit and
 * discount types.
 */
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class ShopMarketingFullDiscountConfigDto
    {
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

    }
}
