using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销商品创建 
    /// </summary>
    [Serializable]
    public class ShopMarketingGoodsCreateDto
    {
        /// <summary>
        /// 商品类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ShopMarketingGoodType), ErrorMessage = "未知类型")]
        public ShopMarketingGoodType GoodType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        [EnumDataType(typeof(ShopMarketingDiscountType), ErrorMessage = "未知类型")]
        public ShopMarketingDiscountType DiscountType { get; set; }

        /// <summary>
        /// 商品类型对应主键
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品Sku
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid SkuId { get; set; }

        /// <summary>
        /// 折扣比
        /// </summary>
        public float Discount { get; set; } = 1;

        /// <summary>
        /// 优惠减去的金额
        /// </summary>
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal ReduceMoney { get; set; } = 0;

        /// <summary>
        /// 优惠后价格
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal PresentPrice { get; set; }

   
        /// <summary>
        /// 商品库存，仅部分营销适用，如秒杀
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Stock { get; set; } = 0;

        /// <summary>
        /// 达标之后的商品跳转链接（必须带http:// 或 https://）
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string HtmlUrl { get; set; }


        /// <summary>
        /// 折扣级别
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int DiscountLevel { get; set; } = 0;


        /// <summary>
        /// 排序
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; }
    }
}
