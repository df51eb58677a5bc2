using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{

    /// <summary>
    /// 创建商品请求Dto
    /// </summary>
    public class GoodsCreateRequestDto 
    {
        /// <summary>
        /// 渠道编号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }


        /// <summary>
        /// 站点编号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 商品基本信息
        /// </summary>
        public GoodsBasicInfoDto GoodsBasicInfo { get; set; }

        /// <summary>
        /// 商品图文介绍
        /// </summary>
        public string GoodsInfoIntroduce { get; set; }

        /// <summary>
        /// 商品规格信息
        /// </summary>
        public List<GoodsSKUDto> GoodsSkus { get; set; }

        /// <summary>
        /// 库存与限购信息
        /// </summary>
        public StockAndPurchaseLimitsDto StockAndPurchaseLimits { get; set; }

        /// <summary>
        /// 运费模板
        /// </summary>
        public DeliveryConfitDto DeliveryConfigs { get; set; }


        /// <summary>
        /// 赠品管理
        /// </summary>
        public List<GiftDto> Gifts { get; set; }

        /// <summary>
        /// 三级分销管理
        /// </summary>
        public DistributionConfigDto DistributionConfig { get; set; } = new DistributionConfigDto();
    
    }

    /// <summary>
    /// 商品基本信息
    /// </summary>
    public class GoodsBasicInfoDto
    {
        /// <summary>
        /// 商品类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(GoodsType), ErrorMessage = "未知类型")]
        public GoodsType Type { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 分类
        /// </summary> 
        public List<Guid> CategoryIds { get; set; }

        /// <summary>
        /// 标签集合
        /// </summary>
        public List<string> TagNames { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal Price { get; set; }

        /// <summary>
        /// 上下架控制
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(GoodsOpeningTimeType), ErrorMessage = "未知类型")]
        public GoodsOpeningTimeType OpeningTimeType { get; set; }

        /// <summary>
        /// 上下架时间
        /// </summary> 
        public DateTime? OpeningTime { get; set; }

        /// <summary>
        /// 商品图片集合
        /// </summary> 
        public List<string> Thumbs { get; set; }

        /// <summary>
        /// 视频链接
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string VideoUrl { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; }

        /// <summary>
        /// 分享简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ShareSynopsis { get; set; }

         /// <summary>
        /// 商品状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(GoodsStatus), ErrorMessage = "未知类型")]
        public GoodsStatus Status { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Stock { get; set; }

        /// <summary>
        /// 是否允许换货
        /// </summary>
        public bool IsAllowExchangeGoods { get; set; }

        /// <summary>
        /// 是否允许退货
        /// </summary>
        public bool IsAllowReturn { get; set; }
        
        /// <summary>
        /// 是否7天无理由退货
        /// </summary>
        public bool IsAutoRefund { get; set; }

         /// <summary>
        /// 是否赠礼
        /// </summary>
        public bool IsGift { get; set; }

        ///<summary>
       /// 购买按钮文案
       ///</summary>
       [MaxLength(20, ErrorMessage = "{0}长度不能超过{1}。")]
       public  string PurchaseButton { get; set; }

       ///<summary>
       /// 是否为推荐商品
       ///</summary>
       public  bool IsRecommend { get; set; }

       ///<summary>
       /// 市场价
       ///</summary>
       [Required(ErrorMessage = "{0}不能为空。")]
       [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
       public  decimal MarketPrice { get; set; }

       ///<summary>
       /// 成本价
       ///</summary>
       [Required(ErrorMessage = "{0}不能为空。")]
       [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
       public  decimal CostPrice { get; set; }

       ///<summary>
       /// 权能价值
       ///</summary>
       public  List<EquityCardPriceDto> EquityCardPrice { get; set; }

      /// <summary>
      /// 供应商Id
      /// </summary>
      [Required(ErrorMessage = "{0}不能为空。")]
      public Guid SupplierId { get; set; }  

      /// <summary>
      /// Unlike ItemId below, LMItemId is a string capped at 200 characters. It has no [Required],
      /// and MaxLength passes a null value, so a request may omit it.
      /// </summary>
      [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
      public string LMItemId  { get;set;}
      /// <summary>
      /// ItemId has no Range check, so negative values pass validation. A request that omits it
      /// gets 0.
      /// </summary>
      public long ItemId { get;set;}= 0;
    }

    /// <summary>
    /// 规格信息
    /// </summary>
    public class GoodsSKUDto
    {
        /// <summary>
        /// 标题 运营自定义
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }

        /// <summary>
        /// 规格名
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

       /// <summary>
        /// 规格
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Specifications { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal Price { get; set; } = 0;

        /// <summary>
        /// 商品市场价
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal MarketPrice { get; set; } = 0;

        /// <summary>
        /// 商品成本价
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal CostPrice { get; set; } = 0;

        /// <summary>
        /// 缩略图
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; set; }

        /// <summary>
        /// 轮播图地址（4个图片地址 使用“，”分割）
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Images { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string BarCode { get; set; }

        /// <summary>
        /// 库存餐数 默认为0
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Stock { get; set; } = 0;

        /// <summary>
        /// 排序 默认为0
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 是否默认规格
        /// </summary>
        public bool IsDefaults { get; set; }

        ///<summary>
        /// 权能价值
        ///</summary>
        public List<EquityCardPriceDto>? EquityCardPrice { get; set;}
   

        /// <summary>
        /// LMSkuId is per SKU and defaults to 0. Nothing here checks that the values in GoodsSkus
        /// are distinct or non-zero, so several SKUs can arrive with the same id, 0 included.
        /// </summary>
        public long LMSkuId {get;set;} =0;
    }


    /// <summary>
    /// 库存与限购
    /// </summary>
    public class StockAndPurchaseLimitsDto
    {
        /// <summary>
        /// 库存扣减方式
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ReduceStockType), ErrorMessage = "未知类型")]
        public ReduceStockType ReduceStockType { get; set; }

        /// <summary>
        /// 最小购买量
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(1, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int MinBuy { get; set; }

        /// <summary>
        /// 限购信息
        /// </summary>
        public LimitPurchaseDto LimitPurchase { get; set; }
    }

    /// <summary>
    /// 三级分销配置
    /// </summary>
    public class DistributionConfigDto
    {
        /// <summary>
        /// 是否开启三级分销
        /// </summary>
        public bool IsDistribution { get; set; } = false;

        /// <summary>
        /// 一级分销占比 (若开启三级分销则该字段必填)
        /// </summary>
        [Range(0, 99.99)]
        public float PercentLv1 { get; set; } = 0;

        /// <summary>
        /// 二级分销占比 (若开启三级分销则该字段必填)
        /// </summary>
        [Range(0, 99.99)]
        public float PercentLv2 { get; set; } = 0;
    }
}
