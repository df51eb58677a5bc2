using System;
using QuaviNia.XTime.Shop.Enum;


namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// This is a summary row with one Thumb and one Price per goods, not per SKU. Per-SKU values
    /// live in GoodsSKUDto.
    /// </summary>
    public class GoodsPageResponseDto
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 商品名字
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商品类型（1、虚拟，2、实物）
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 商品售价，单位：元
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 总库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 商品状态
        /// </summary>
        public GoodsStatus Status { get; set; }
    }
}
