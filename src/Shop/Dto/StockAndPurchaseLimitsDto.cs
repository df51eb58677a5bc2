using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// MinBuy and LimitPurchase.LimitCount are separate counts, and nothing here relates them.
    /// </summary>
    public class StockAndPurchaseLimitsDto
    {
        /// <summary>
        /// 下单减库存方式
        /// </summary>
        public ReduceStockType ReduceStockType { get; set; }

        /// <summary>
        /// 商品限购数量
        /// </summary>
        public int MinBuy { get; set; }

        /// <summary>
        /// 商品限购
        /// </summary>
        public LimitPurchaseDto LimitPurchase { get; set; }
    }
}
