using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// One after-sale order row. AfterSalesOrderGood and AfterSalesOrderRecords start non-null. An
    /// order with no goods or records therefore serializes an empty object and an empty list, not
    /// null.
    /// </summary>
    public class AfterSalesOrderPageResponseDto
    {
        /// <summary>
        /// 售后单Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 售后编号/订单编号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 售后状态
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; set; }
        /// <summary>
        /// 售后类型
        /// </summary>
        public AfterSaleType AfterSaleType { get; set; }
        /// <summary>
        /// 售后原因
        /// </summary>
        public string AfterSaleReason { get; set; }
        /// <summary>
        /// 售后说明
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 售后件数
        /// </summary>
        public int AfterSalesCount { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundMoney { get; set; }

        /// <summary>
        /// 售后商品
        /// </summary>
        public AfterSalesOrderGood AfterSalesOrderGood { get; set; } = new AfterSalesOrderGood();

        /// <summary>
        /// 处理记录
        /// </summary>
        public List<AfterSalesOrderRecords> AfterSalesOrderRecords { get; set; } = new List<AfterSalesOrderRecords>();
    }

    /// <summary>
    /// Snapshot of the goods attached to an after-sale row. Type separates physical goods from
    /// pay-card goods. IsGift marks items given by a full-gift activity, which affects how the line
    /// is treated.
    /// </summary>
    public class AfterSalesOrderGood
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// skuId
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// sku名称
        /// </summary>
        public string SkuName { get; set; }

        /// <summary>
        /// 商品主标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 商品图
        /// </summary>
        public string SkuThumb { get; set; }

        /// <summary>
        /// 规格属性
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 商品类型1-实物商品，2-支付卡商品
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 是否为满赠商品
        /// </summary>
        public bool IsGift { get; set; }
    }
}
