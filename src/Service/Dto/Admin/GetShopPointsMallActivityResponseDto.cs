using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// Detail of one points-mall activity. A LimitCount of 0 means no limit; above 0 it is the
    /// number of exchanges allowed. The SKU list starts empty, so an activity without SKUs
    /// serializes as an empty array, not null. The property has the same name as its element type.
    /// </summary>
    public class GetShopPointsMallActivityResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 是否支持直接购买
        /// </summary>
        public bool IsDirectBuy { get; set; }

        /// <summary>
        /// 限购数量（0-不限购，>0允许兑换次数）
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public List<ShopGoodSkuDto> ShopGoodSkuDto { get; set; } = new List<ShopGoodSkuDto>();
    }

    /// <summary>
    /// One SKU in an activity, with its goods data. ReleaseCount is the quantity released to the
    /// activity and is kept apart from Stock. Points is the exchange value in points, and Money is
    /// the purchase amount.
    /// </summary>
    public class ShopGoodSkuDto
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 规格Id
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        public string SkuName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 释放数量
        /// </summary>
        public int ReleaseCount { get; set; }

        /// <summary>
        /// 价值积分
        /// </summary>
        public int Points { get; set; }

        /// <summary>
        /// 购买金额
        /// </summary>
        public decimal Money { get; set; }
    }
}
