namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 修改订单商品评价返回Dto
/// </summary>
public class UpdateShopOrderGoodsReviewsResponseDto
{
    /// <summary>
    /// 修改是否成功
    /// </summary>
    public bool Result { get; set; }
}
