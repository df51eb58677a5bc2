namespace QuaviNia.XTime.Shop.Shop.Dto.ShopGoodsCollect
{
    /// <summary>
    /// One collected item. Specifications carries the note 商品副标题, while Title holds the main title.
    /// </summary>
    public class ShopGoodsCollectPageResponseDto
    {

        /// <summary>
        /// Id of the collect record itself, distinct from GoodsId and SkuId.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 商品Id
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
        /// 商品skuId
        /// </summary>
        public Guid SkuId { get; set; }
        /// <summary>
        /// sku编码
        /// </summary>
        public string SkuCode { get; set; }

        /// <summary>
        /// sku名称
        /// </summary>
        public string SkuName { get; set; }

        /// <summary>
        /// sku价格
        /// </summary>
        public decimal SkuPrice { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string SkuThumb { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 商品副标题
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
