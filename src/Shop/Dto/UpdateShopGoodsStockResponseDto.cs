/*
 * Reports the stock update as a single boolean Result.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateShopGoodsStockResponseDto
{
    public bool Result { get; set; }
}
