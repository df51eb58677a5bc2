/*
 * Requests a page of add-on purchase goods for a set of order skus; Required rejects a null list
 * but not an empty one.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    public class ShopMarketingExtraBuyPageRequestDto : PagingBase
    {
        /// <summary>
        /// 订单Sku信息
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<ShopOrderGoodsSkuDto> ShopOrderGoodsSkuDto { get; set; }
    }
}
