namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;

/// <summary>
/// 未评价商品分页
/// </summary>
public class ShopOrderGoodsNotReviewsPageResponseDto
{
    /// <summary>
    /// 主键
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid OrderId { get; set; }

    /// <summary>
    /// 总价
    /// </summary>
    public decimal ActualPrice { get; set; }

    /// <summary>
    /// 购买数量
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string GoodsName { get; set; }

    /// <summary>
    /// SKUId
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// SKU名称
    /// </summary>
    public string SKUName { get; set; }

    /// <summary>
    /// 商品标题
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 商品主图
    /// </summary>
    public string SKUThumb { get; set; }

    /// <summary>
    /// 规格摘要
    /// </summary>
    public string Specifications { get; set; }
}
