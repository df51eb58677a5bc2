using System;

using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Specifications is the only nullable field. Every id is a non-nullable Guid, so a missing id
    /// binds as Guid.Empty. ActualPrice is a unit price kept apart from Count. SKUId, SKUCode,
    /// SKUName and SKUThumb spell SKU in upper case, unlike SkuId elsewhere, which matters wherever
    /// fields are matched by name.
    /// </summary>
    public class ShopOrderGoodsRequestDto
    {
        /// <summary>
        /// 订单商品Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string GoodsCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// SKUId
        /// </summary>
        public Guid SKUId { get; set; }

        /// <summary>
        /// SKU编号
        /// </summary>
        public string SKUCode { get; set; }

        /// <summary>
        /// SKU名字
        /// </summary>
        public string SKUName { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public string SKUThumb { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string? Specifications { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal ActualPrice { get; set; }

        /// <summary>
        /// 购买次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; set; }
        /// <summary>
        /// 使用积分
        /// </summary>
        public int UsedPoints { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

    }
}
