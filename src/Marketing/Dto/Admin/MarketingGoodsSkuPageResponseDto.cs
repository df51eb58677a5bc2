using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销商品SKU分页查询响应 
    /// </summary>
    [Serializable]
    public class MarketingGoodsSkuPageResponseDto
    {
        /// <summary>
        /// SKU ID
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 市场价格
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 进货价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 缩略图图片路径
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 其他图片路径 多个以半角逗号相隔
        /// </summary>
        public string Images { get; set; }

        /// <summary>
        /// 营销商品信息
        /// </summary>
        public MarketingGoodsDto GoodsInfo { get; set; } = new MarketingGoodsDto();
    }
}
