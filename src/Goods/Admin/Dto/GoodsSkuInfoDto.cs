using System;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 商品SKU信息
    /// </summary>
    public class GoodsSkuInfoDto
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodsCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// 最小起购件数
        /// </summary>
        public int MinBuy { get; set; }

        /// <summary>
        /// 商品类型 1-实物商品 2-虚拟消费券商品 3-消费券 4-虚拟商品 9-服务类商品
        /// </summary>
        public Enum.GoodsType Type { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public Guid SupplierId { get; set; }

        /// <summary>
        /// 减库存方式
        /// </summary>
        public Enum.ReduceStockType ReduceStockType { get; set; }

        /// <summary>
        /// SKU ID
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        public string SkuCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string SkuName { get; set; }

        /// <summary>
        /// 商品缩略图
        /// </summary>
        public string SkuThumb { get; set; }

        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal SkuPrice { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal SkuMarketPrice { get; set; }

        /// <summary>
        /// 进货价
        /// </summary>
        public decimal SkuCostPrice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int SkuStock { get; set; }

        /// <summary>
        /// 规格信息
        /// </summary>
        public string Specifications { get; set; }
		/// <summary>
		/// 标题
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// 外部SKU编码
		/// </summary>
		public long LMSkuId { get; set; }
    }
}
