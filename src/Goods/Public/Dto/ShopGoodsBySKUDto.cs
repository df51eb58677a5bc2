using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// 根据SKUID拿商品信息Dto
    /// </summary>
    public class ShopGoodsBySKURequestDto
    {

        /// <summary>
        /// 商品SKUID
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]

        public List<Guid> SkuIds { get; set; }
    }

    /// <summary>
    /// Response for ShopGoodsBySKURequestDto. The request's [Required] only rejects a null SkuIds,
    /// so an empty id list still passes validation.
    /// </summary>
    public class ShopGoodsBySKUResponseDto
    {

        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check and an empty
        /// result serialises as an empty array rather than null.
        /// </summary>
        public List<SKUGoods> SKUGoods { get; set; } = new List<SKUGoods>();
    }

    /// <summary>
    /// SKU商品Dto
    /// </summary>
    public class SKUGoods
    {
        /// <summary>
        /// SKU Id
        /// </summary>
        public Guid SKUId { get; set; }

        /// <summary>
        /// SPU商品信息
        /// </summary>
        public GoodsInfo GoodsInfo { get; set; }

      

        /// <summary>
        /// SKU商品信息
        /// </summary>
        public GoodsSKUInfo GoodsSKUInfo { get; set; }

        /// <summary>
        /// 营销信息
        /// </summary>
        public MarketingInfoDto MarketingInfo { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public int BuyCount { get; set; } = 0;

    }


    /// <summary>
    /// 商品信息
    /// </summary>
    public class GoodsInfo
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 分享简介
        /// </summary>
        public string ShareSynopsis { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public List<string> Thumb { get; set; }

        /// <summary>
        /// 视频地址
        /// </summary>
        public string VideoUrl { get; set; }

        /// <summary>
        /// 价格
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
        /// 最大购买个数
        /// </summary>
        public int MaxBuy { get; set; }


        /// <summary>
        /// 最小购买个数
        /// </summary>
        public int MinBuy { get; set; }

        /// <summary>
        /// 总评论数
        /// </summary>
        public int EvaluateCount { get; set; }

        /// <summary>
        /// 有图的评论数
        /// </summary>
        public int EvaluatePictureCount { get; set; }

        /// <summary>
        /// 有视频的评论数
        /// </summary>
        public int EvaluateVideoCount { get; set; }


        /// <summary>
        /// 有追评的评论数
        /// </summary>
        public int EvaluateAppendCount { get; set; }


        /// <summary>
        /// 好评数
        /// </summary>
        public int EvaluateGoodCount { get; set; }

        /// <summary>
        /// 差评数
        /// </summary>
        public int EvaluateBadCount { get; set; }

        /// <summary>
        /// 中评数
        /// </summary>
        public int EvaluateNeutralCount { get; set; }

        /// <summary>
        /// 是否激活三级分销
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 是否激活会员折扣
        /// </summary>
        public bool IsMemberDiscount { get; set; }

        /// <summary>
        /// 领取有效期（有效天数）
        /// </summary>
        public int ValidityDate { get; set; }

        /// <summary>
        /// 是否包邮
        /// </summary>
        public bool IsFreeShipping { get; set; }

        /// <summary>
        /// 图文介绍
        /// </summary>
        public string Introduction { get; set; }

        /// <summary>
        /// 是否允许换货
        /// </summary>
        public bool IsAllowExchangeGoods { get; set; }

        /// <summary>
        /// 是否允许退货
        /// </summary>
        public bool IsAllowReturn { get; set; }

        /// <summary>
        /// 是否开启赠礼
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 购买按钮文案
        /// </summary>
        public string PurchaseButton { get; set; }

        /// <summary>
        /// 是否7天无理由退货
        /// </summary>
        public bool IsAutoRefund { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

         /// <summary>
        /// 权益卡价格
        /// </summary>
        public List<QuaviNia.XTime.Shop.Marketing.Dto.Public.EquityCardPriceDto>? EquityCardPrice { get; set; }

       /// <summary>
       /// 商品状态
       /// </summary>
        public GoodsStatus Status { get; set; }

        /// <summary>
        /// 上下架控制
        /// </summary>
        public GoodsOpeningTimeType OpeningTimeType { get; set; }

        /// <summary>
        /// 上下架时间
        /// </summary>
        public DateTime OpeningTime { get; set; }

        /// <summary>
        /// 其他配置
        /// </summary>
        public GoodsInfoConfigDto Config { get; set; }
    }

    /// <summary>
    /// 商品SKU信息
    /// </summary>
    public class GoodsSKUInfo
    {
        /// <summary>
        /// 数据标识（商品SKU Id）
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// SKU名称
        /// </summary>
        public string Name { get; set; }

       /// <summary>
        /// 规格
        /// </summary>
        public string? Specifications { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 轮播图地址（4个图片地址 使用“，”分割）
        /// </summary>
        public string Images { get; set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 最大购买个数
        /// </summary>
        public int MaxBuy { get; set; }

        /// <summary>
        /// 最小购买个数
        /// </summary>
        public int MinBuy { get; set; }

        /// <summary>
        /// 是否默认规格
        /// </summary>
        public bool IsDefaults { get; set; }

        /// <summary>
        /// 商品市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 商品销量
        /// </summary>
        public int SalesVolume { get; set; }

         /// <summary>
        /// 上下架状态
        /// </summary>
        public GoodsStatus Status { get; set; }

        /// <summary>
        /// 权益卡价格
        /// </summary>
        public List<QuaviNia.XTime.Shop.Marketing.Dto.Public.EquityCardPriceDto>? EquityCardPrice { get; set; }

        /// <summary>
        /// 标题（此处标题为销售和推广使用）
        /// </summary>
        public string? Title { get; set; }
    }
}
