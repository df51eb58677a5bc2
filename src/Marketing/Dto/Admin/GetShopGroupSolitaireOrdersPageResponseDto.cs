using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetShopGroupSolitaireOrdersPageResponseDto
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 用户id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string? UserName { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal OrderMoney { get; set; }
        /// <summary>
        /// Nullable, so a row may carry null instead of an empty goods list; check before
        /// iterating.
        /// </summary>
        public List<ShopGroupSolitaireOrderGoods>? GroupSolitaireOrderGoods { get; set; }
    }

    /// <summary>
    /// One goods line within an order. GoodsName and SKUName are non-nullable strings, while
    /// SKUThumb and Specifications may be null.
    /// </summary>
    public class ShopGroupSolitaireOrderGoods
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public Guid GoodsId { get; set; }
        public string GoodsName { get; set; }
        /// <summary>
        /// sku id
        /// </summary>
        public Guid SKUId { get; set; }
        public string SKUName { get; set; }
        /// <summary>
        /// sku缩略图
        /// </summary>
        public string? SKUThumb { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public string? Specifications { get; set; }
        /// <summary>
        /// 实际价格
        /// </summary>
        public decimal ActualPrice { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public int Count { get; set; }
    }
}
