namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Images is a single string, so any multi-image format is set by the code that fills it.
    /// Nothing here enforces an order between Price, MarketPrice and CostPrice, or a non-negative
    /// Stock.
    /// </summary>
    public class GoodsSKUDto
    {
        /// <summary>
        /// 规格名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规格说明
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 组图
        /// </summary>
        public string Images { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 关联条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
