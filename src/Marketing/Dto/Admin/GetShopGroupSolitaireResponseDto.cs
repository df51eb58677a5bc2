using System.Collections.Generic;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Full detail of a group solitaire activity. SkuIds and Goods are kept as two separate lists:
    /// SkuIds holds only the ids, and Goods holds the SKU data and selling price for them.
    /// </summary>
    public class GetShopGroupSolitaireResponseDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 接龙类型
        /// </summary>
        public GroupSolitaireType GroupSolitaireType { get; set; }

        /// <summary>
        /// 活动标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 概述
        /// </summary>
        public string? Synopsis { get; set; }

        /// <summary>
        /// 相关图片
        /// </summary>
        public List<string>? Images { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 截至时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 商品SkuId列表
        /// </summary>
        public List<Guid> SkuIds { get; set; }

        /// <summary>
        /// 商品SKU及价格（按SkuIds）
        /// </summary>
        public List<ShopGroupSolitaireGoods> Goods { get; set; }

        /// <summary>
        /// 是否公开
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }
    }

    /// <summary>
    /// One SKU in a group solitaire, with its goods id and name. SKUName, SKUThumb and
    /// Specifications may be null.
    /// </summary>
    public class ShopGroupSolitaireGoods
    {
        public Guid GoodsId { get; set; }
        public string GoodsName { get; set; }
        public Guid SKUId { get; set; }
        public string? SKUName { get; set; }
        public string? SKUThumb { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public string? Specifications { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }
    }
}
