namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单分类
/// </summary>
public enum OrderCategory
{
    /// <summary>
    /// 商品订单
    /// </summary>
    Goods = 0,

    /// <summary>
    /// 商城订单
    /// </summary>
    ShopOrder = 1,

    /// <summary>
    /// 线上商城订单（即商品订单：后台订单列表的默认分类，与下单的默认分类相同）
    /// </summary>
    OnlineMall = 0
}
