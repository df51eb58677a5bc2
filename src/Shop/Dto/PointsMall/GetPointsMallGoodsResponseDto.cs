using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.PointsMall
{
    /// <summary>
    /// All three parts start as new empty objects, so a new response never has a null part unless
    /// null is assigned.
    /// </summary>
    public class GetPointsMallGoodsResponseDto
    {
        /// <summary>
        /// 商品信息
        /// </summary>
        public PointsMallGoods PointsMallGoods { get; set; } = new PointsMallGoods();

        /// <summary>
        /// 商品库存信息
        /// </summary>
        public PointsMallGoodSku PointsMallGoodSku { get; set; } = new PointsMallGoodSku();

        /// <summary>
        /// 积分兑换活动商品信息
        /// </summary>
        public PointsMallActivityGoods PointsMallActivityGoods { get; set; } = new PointsMallActivityGoods();

    }
    /// <summary>
    /// Thumb is a list here, unlike the single Thumb string on PointsMallGoodSku. MaxBuy and MinBuy
    /// are piece counts, and nothing in this class keeps MinBuy at or below MaxBuy.
    /// </summary>
    public class PointsMallGoods
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 简介
        /// </summary>
        public string? Synopsis { get; set; }

        /// <summary>
        /// 分享简介
        /// </summary>
        public string? ShareSynopsis { get; set; }

        /// <summary>
        /// 商品类型
        /// Real = 实物             对应 wms 普通商品
        /// Virtual = 虚拟          对应 wms 虚拟商品
        /// PackageClass = 套装     对应 wms 通用型套餐
        /// </summary>
        public GoodsType Type { get; set; }

        //缩略图
        public List<string> Thumb { get; set; }

        /// <summary>
        /// 商品视频
        /// </summary>
        public string? VideoUrl { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        public GoodsInfoDto Info { get; set; } = new GoodsInfoDto();

        /// <summary>
        /// 购买上限（件）
        /// </summary>
        public int MaxBuy { get; set; }

        /// <summary>
        /// 起购量（件）
        /// </summary>
        public int MinBuy { get; set; }

    }
    /// <summary>
    /// Starts empty through its initializer on PointsMallGoods. Config has no initializer and stays
    /// null until set.
    /// </summary>
    public class GoodsInfoDto
    {
        /// <summary>
        /// Id of the goods this detail belongs to.
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 业务模型数据
        /// </summary>
        public string? Content { get; set; }

        /// <summary>
        /// 其他配置
        /// </summary>
        public GoodsInfoConfigDto Config { get; set; }




    }
    /// <summary>
    /// Thumb and Images are single strings here, while PointsMallGoods.Thumb is a list.
    /// Specifications and Title may be null.
    /// </summary>
    public class PointsMallGoodSku
    {
        /// <summary>
        /// SKUID
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// SKU名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// SKU参数
        /// </summary>
        public string? Specifications { get; set; }
        /// <summary>
        ///  实际销售价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 划线原售价
        /// </summary>
        public decimal MarketPrice { get; set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumb { get; set; }
        /// <summary>
        /// 拼团媒体图
        /// </summary>
        public string Images { get; set; }
        /// <summary>
        /// SKU标题
        /// </summary>
        public string? Title { get; set; }
    }
    /// <summary>
    /// The three counts are plain ints, and nothing here keeps RemainderCount within ReleaseCount.
    /// Money is the activity price, whereas the page response Money is the original price.
    /// </summary>
    public class PointsMallActivityGoods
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
        /// 活动名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 兑换类型
        /// </summary>
        public ProbabilityGamesType ActivityType { get; set; }

        /// <summary>
        /// 是否直接购买
        /// </summary>
        public bool IsDirectBuy { get; set; }
        /// <summary>
        /// 限制数量
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// 投放数量
        /// </summary>
        public int ReleaseCount { get; set; }

        /// <summary>
        /// 剩余数量
        /// </summary>
        public int RemainderCount { get; set; }

        /// <summary>
        /// 所需积分
        /// </summary>
        public int Points { get; set; }

        /// <summary>
        /// 活动价格
        /// </summary>
        public decimal Money { get; set; }

    }
}
