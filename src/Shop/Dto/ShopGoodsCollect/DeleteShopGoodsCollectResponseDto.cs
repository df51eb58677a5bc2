/*
 * Reports whether deleting a goods collect record succeeded.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopGoodsCollect
{
    public class DeleteShopGoodsCollectResponseDto
    {
        public bool Result { get; set; }

    }
}
