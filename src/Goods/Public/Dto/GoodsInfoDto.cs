/*
 * Carries a goods item's detail content and its configuration, keyed by the goods id.
 */
using System;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    public class GoodsInfoDto
    {

        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品详情
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 商品配置信息
        /// </summary>
        public GoodsInfoConfigDto Config { get; set; }
    }
}
