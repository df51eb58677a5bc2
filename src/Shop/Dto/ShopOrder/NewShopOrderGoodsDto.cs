using QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 计算优惠后的订单商品（与订单商品实体 NewShopOrderGoods 同一内容）
/// </summary>
public class NewShopOrderGoodsDto : NewShopOrderGoods
{
}
