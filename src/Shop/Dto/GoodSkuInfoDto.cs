using System;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// One goods record joined with one of its SKUs. The goods-level fields from GoodsId to
    /// ReduceStockType repeat on every SKU row of the same goods. ItemId, LMItemId and LMSkuId
    /// belong to the old system and are to be left unset.
    /// </summary>
    public class GoodSkuInfoDto
    {
         /// <summary>
         /// Several rows can share this GoodsId, so key single rows by SkuId and group them by
         /// GoodsId.
         /// </summary>
         public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodsCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品限购数量
        /// </summary>
        public int MinBuy { get; set; }

        /// <summary>
        /// 商品类型（虚拟商品、实物商品）
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public Guid SupplierId { get; set; }

        /// <summary>
        /// 下单减库存方式（下单减库存，付款减库存）
        /// </summary>
        public ReduceStockType ReduceStockType { get; set; }

        /// <summary>
        /// 商品SKuId
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// Sku编号
        /// </summary>
        public string SkuCode { get; set; }

        /// <summary>
        /// Sku名称
        /// </summary>
        public string SkuName { get; set; }

        /// <summary>
        /// sku图片
        /// </summary>
        public string SkuThumb { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int SkuCount { get; set; }
        
        /// <summary>
        /// 权益卡价格
        /// </summary>
        public EquityCardPriceDto EquityCardPrice { get; set; }
        
        /// <summary>
        /// 商品规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 商品规格名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 商品限购
        /// </summary>
        public LimitPurchaseDto              LimitPurchase { get; set; }   
        /// <summary>
        /// 旧系统商品id 老架构数据，请勿赋值
        /// </summary>
        public long ItemId { get; set; }
        /// <summary>
        /// 旧系统商品pid 老架构数据，请勿赋值
        /// </summary>
        public string LMItemId { get; set; }
        /// <summary>
        /// 旧系统sku id 老架构数据，请勿赋值
        /// </summary>
        public long LMSkuId { get; set; }
    }
}
