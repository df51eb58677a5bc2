/*
 * Returns a goods collect record id, which may be null.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopGoodsCollect
{
    public class CheckShopGoodsCollectResponseDto
    {
        public Guid? Id { get; set; }

    }
}
