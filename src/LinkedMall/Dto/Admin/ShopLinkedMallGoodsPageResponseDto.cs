using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    /// <summary>
    /// One linked-mall goods row. ItemStatusName is a separate string that nothing here derives
    /// from ItemStatus, so set the two together. PriceCentScope is free text, not a number. IsAdded
    /// flags goods already in the local mall.
    /// </summary>
    public class ShopLinkedMallGoodsPageResponseDto
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string LMItemId { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public ItemStatus ItemStatus { get; set; }
        /// <summary>
        /// 商品状态名称
        /// </summary>
        public string ItemStatusName { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// 售价范围
        /// </summary>
        public string? PriceCentScope { get; set; }
        /// <summary>
        /// 商品标题
        /// </summary>
        public string? ItemTitle { get; set; }
        /// <summary>
        /// 主图URL
        /// </summary>
        public string? MainPicUrl { get; set; }
        /// <summary>
        /// 是否添加到本地商城
        /// </summary>
        public bool IsAdded { get; set; }
    }
}
