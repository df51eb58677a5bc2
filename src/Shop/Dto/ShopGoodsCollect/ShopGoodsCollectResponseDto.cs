/*
 * Returns one success flag for a goods collect operation.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopGoodsCollect
{
    public class ShopGoodsCollectResponseDto
    {
        public bool Result { get; set; }

    }
}
