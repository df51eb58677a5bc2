/*
 * Holds one SKU's promotion figures and a TotalActualPrice that starts at decimal.Zero until a
 * caller fills it in.
 */
using System;
using System.Text.Json.Serialization;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class PromotionGoodsCalInfoDto
    {
        public Guid Id { get; set; }
        
        public Guid TLPId { get; set; }
        public Guid? TLPSessionId { get; set; }
        public Guid GoodsId { get; set; }
        public Guid SkuId { get; set; }
        /// <summary>
        /// Discount is float while the money fields are decimal, so combining them needs an
        /// explicit cast.
        /// </summary>
        public float Discount { get; set; }
        public decimal ReduceMoney { get; set; }
        public decimal PresentPrice { get; set; }
        public int Stock { get; set; }
        public TimeLimitType Type { get; set; }
        public int GoodsCount { get; set; }


        /// <summary>
        /// 获取最终真正销售价格
        /// </summary>
        public decimal TotalActualPrice { get; set; } = decimal.Zero;
    }
}
