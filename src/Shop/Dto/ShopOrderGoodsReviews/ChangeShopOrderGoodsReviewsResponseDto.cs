namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;

/// <summary>
/// 修改评论
/// </summary>
public class ChangeShopOrderGoodsReviewsResponseDto
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public bool Result { get; set; }
}
