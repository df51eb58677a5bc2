using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.PointsMall
{
    /// <summary>
    /// Each row ties an activity goods entry to one SKU. Points and ExchangeCount are whole numbers
    /// and Money is decimal. Here Money is the original price, whereas
    /// PointsMallActivityGoods.Money is the activity price. SkuTitle is the only nullable text.
    /// </summary>
    public class GetPointsMallGoodsPageResponseDto
    {
        /// <summary>
        /// 活动Id
        /// </summary>
        public Guid ActivityId { get; set; }
        /// <summary>
        /// 活动商品Id
        /// </summary>
        public Guid ActivityGoodsId { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// SKUID
        /// </summary>
        public Guid SkuId { get; set; }
        /// <summary>
        /// SKU名称
        /// </summary>
        public string SkuName { get; set; }
        /// <summary>
        /// SKU标题
        /// </summary>
        public string? SkuTitle { get; set; }
        /// <summary>
        /// SKU参数
        /// </summary>
        public string Specifications { get; set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        public string SkuThumb { get; set; }
        /// <summary>
        /// 兑换数量
        /// </summary>
        public int ExchangeCount { get; set; }
        /// <summary>
        /// 所需积分
        /// </summary>
        public int Points { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal Money { get; set; }
    }
}
