using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution
{
    /// <summary>
    /// One commission record row. SkuTitle and SkuName share the label sku名称 but are separate
    /// fields. Commission is held apart from the line's ActualPrice, and Layer names the level the
    /// record belongs to.
    /// </summary>
    public class ShopDistributionOrderPageResponseDto
    {

        /// <summary>
        /// 分销商名称
        /// </summary>
        public string DistributorName { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// sku名称
        /// </summary>
        public string SkuTitle { get; set; }

        /// <summary>
        /// sku名称
        /// </summary>
        public string SkuName { get; set; }
        /// <summary>
        /// sku图片
        /// </summary>
        public string SkuThumb { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int GoodsCount { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal ActualPrice { get; set; }

        /// <summary>
        /// 佣金
        /// </summary>
        public decimal Commission { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Layer { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public ShopCommissionStatus Status { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
