namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;

/// <summary>
/// 创建评论
/// </summary>
public class CreateShopOrderGoodsReviewsResponseDto
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public bool Result { get; set; }
}
