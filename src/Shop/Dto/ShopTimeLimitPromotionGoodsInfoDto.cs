/*
 * Holds one SKU's settings in a time-limited promotion: discount, reduction amount, present price,
 * stock, sort order, default flag and purchase limit.
 */
using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class ShopTimeLimitPromotionGoodsInfoDto
    {
        public Guid Id { get; set; }
        public Guid? TenantId { get; set; }
        /// <summary>
        /// SiteId, SiteCode and ChannelId have internal setters, so code outside this assembly can
        /// read them but not assign them.
        /// </summary>
        public Guid SiteId { get; internal set; }
        public string SiteCode { get; internal set; }
        public Guid ChannelId { get; internal set; }
        public string ChannelCode { get; set; }
        public Guid TLPId { get; set; }//限时活动编码
        /// <summary>
        /// Nullable, unlike TLPId, so an entry may carry no session id.
        /// </summary>
        public Guid? TLPSessionId { get; set; } //场次编码
        public Guid GoodsId { get; set; }
        
        public Guid SkuId { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public float Discount { get; set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal ReduceMoney { get; set; }
        
        public decimal PresentPrice { get; set; }
        
        public int Stock { get; set; }
        
        public string HtmlUrl { get; set; }
        
        public int Sort { get; set; }
        
        public bool IsDefault { get; set; }
        /// <summary>
        /// 限购数量
        /// </summary>
        public int GoodsCount { get; set; }
        
    }
}
