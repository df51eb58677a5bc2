/*
 * Public config that groups a list of FullDiscountConfigDto tiers from the goods DTOs with one
 * unit type and one full-discount type. Both enums are nullable, and the list is null unless it is
 * assigned.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Goods.Public.Dto;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    public class ShopMarketingFullDiscountConfigDto
    { 
        public List<FullDiscountConfigDto> DiscountConfigs { get; set; }

        /// <summary>
        /// 优惠单位类型，扣减金额、折扣
        /// </summary>
        public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }

        /// <summary>
        /// 满折配置类型
        /// </summary>
        public FullDiscountType? FullDiscountType { get; set; }
    }
}
