using System.ComponentModel.DataAnnotations;
using System;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Enum;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// Goods detail; Id comes from EntityDto&lt;Guid&gt;. MaxLength limits apply only where this
    /// DTO passes through validation. The lists Thumb, SKUList and MarketingInfo are not created
    /// here, so they stay null unless filled, and EquityCardPrice may be null. MinBuy starts at 1
    /// and MaxBuy at 0, so an unset goods allows one unit as its minimum. All evaluation counts
    /// start at 0. OpeningTime is a non-nullable DateTime, so an unset value reads as
    /// DateTime.MinValue rather than null. Price, Stock and SalesVolume here sit beside the per-SKU
    /// values in SKUList. No code shown derives one set from the other, so set both.
    /// </summary>
    public class GoodsDetailDto : EntityDto<Guid>
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        [MaxLength(200)]
        public string Name { get; set; }
        /// <summary>
        /// 商品简介
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; set; }
        /// <summary>
        /// 分享简介
        /// </summary>
        [MaxLength(500)]
        public string ShareSynopsis { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        [MaxLength(100)]
        public string Code { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        [MaxLength(200)]
        public string BarCode { get; set; }
        /// <summary>
        /// 商品类型 实物 电子卡
        /// </summary>
        public GoodsType Type { get; set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        public List<string> Thumb { get; set; }
        /// <summary>
        /// 视频地址
        /// </summary>
        [MaxLength(500)]
        public string VideoUrl { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }
        /// <summary>
        /// 销量
        /// </summary>
        public int SalesVolume { get; set; }
        /// <summary>
        /// 总评价
        /// </summary>
        public int EvaluateCount { get; set; } = 0;
        /// <summary>
        /// 图片评价数量
        /// </summary>
        public int EvaluatePictureCount { get; set; } = 0;
        /// <summary>
        /// 视频评价数量
        /// </summary>
        public int EvaluateVideoCount { get; set; } = 0;
        /// <summary>
        /// 追加评价数量
        /// </summary>
        public int EvaluateAppendCount { get; set; } = 0;
        /// <summary>
        /// 好评数量
        /// </summary>
        public int EvaluateGoodCount { get; set; } = 0;
        /// <summary>
        /// 差评数量
        /// </summary>
        public int EvaluateBadCount { get; set; } = 0;
        /// <summary>
        /// 中评数量
        /// </summary>
        public int EvaluateNeutralCount { get; set; } = 0;
        /// <summary>
        /// 参与分销
        /// </summary>
        public bool IsDistribution { get; set; }
        /// <summary>
        /// 参与会员折扣
        /// </summary>
        public bool IsMemberDiscount { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public int ValidityDate { get; set; }
        /// <summary>
        /// 全场包邮
        /// </summary>
        public bool IsFreeShipping { get; set; }
        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500)]
        public string Introduction { get; set; }
        /// <summary>
        /// 可换货
        /// </summary>
        public bool IsAllowExchangeGoods { get; set; }
        /// <summary>
        /// 可退货
        /// </summary>
        public bool IsAllowReturn { get; set; }
        /// <summary>
        /// 赠品
        /// </summary>
        public bool IsGift { get; set; }
        /// <summary>
        /// 购买按钮
        /// </summary>
        [MaxLength(20)]
        public string? PurchaseButton { get; set; }
        /// <summary>
        /// 最大购买数量
        /// </summary>
        public int MaxBuy { get; set; } = 0;
        /// <summary>
        /// 最小购买数量
        /// </summary>
        public int MinBuy { get; set; } = 1;
        /// <summary>
        /// 商品详细信息
        /// </summary>
        public GoodsInfoDto Info { get; set; }

        /// <summary>
        /// SKU信息
        /// </summary>
        public List<GoodsDetailSKUDto> SKUList { get; set; }

        /// <summary>
        /// 是否自动退款
        /// </summary>
        public bool IsAutoRefund { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }
        /// <summary>
        /// 权益卡价格
        /// </summary>
        public List<EquityCardPriceDto>? EquityCardPrice { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public GoodsStatus Status { get; set; }
        /// <summary>
        /// 上架时间类型
        /// </summary>
        public GoodsOpeningTimeType OpeningTimeType { get; set; }
        /// <summary>
        /// 上架时间
        /// </summary>
        public DateTime OpeningTime { get; set; }

        /// <summary>
        /// 参与的营销活动
        /// </summary>
        public List<MarketingInfoDto> MarketingInfo { get; set; }
    }
    /// <summary>
    /// One SKU row. Unlike the goods-level Thumb list, Thumb and Images here are single nullable
    /// strings. IsDefaults marks the default SKU. Price, Stock, MarketPrice and SalesVolume belong
    /// to this SKU alone, and EquityCardPrice may be null.
    /// </summary>
    public class GoodsDetailSKUDto
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// 规则
        /// </summary>
        public string? Specifications { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        ///  缩略图
        /// </summary>
        public string? Thumb { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string? Images { get; set; }
        /// <summary>
        ///  编码
        /// </summary>
        public string? Code { get; set; }
        /// <summary>
        ///  授权码
        /// </summary>
        public string? BarCode { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }
        /// <summary>
        /// 是否为默认规格
        /// </summary>
        public bool IsDefaults { get; set; }
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }
        /// <summary>
        /// 销量
        /// </summary>
        public int SalesVolume { get; set; }
        /// <summary>
        /// 权益卡价格
        /// </summary>
        public List<EquityCardPriceDto>? EquityCardPrice { get; set; }
    }
}
