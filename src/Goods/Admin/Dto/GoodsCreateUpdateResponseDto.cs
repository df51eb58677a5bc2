using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 新建商品Dto
    /// </summary>
    public class GoodsCreateUpdateResponseDto
    {
        /// <summary>
        /// 是否成功 
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// SPU Id
        /// </summary>
        public Guid GoodsId { get; set; }

        /// <summary>
        /// SKU信息
        /// </summary>
        public List<GoodsSkuInfoDto> SkuInfoDtos { get; set; }
    }

    /// <summary>
    /// Groups the sections of a goods detail. SKUs are carried as GoodsSKUUpdateDto, the type named
    /// for updates. No member is initialised, so each section stays null until it is filled.
    /// </summary>
    public class GoodsDetailDto
    {
        /// <summary>
        /// 基础信息
        /// </summary>
        public GoodsBasicDetailInfoDto GoodsBasicInfo { get; set; }

        /// <summary>
        /// 商品规格信息
        /// </summary>
        public List<GoodsSKUUpdateDto> GoodsSkus { get; set; }

        /// <summary>
        /// 库存与限购信息
        /// </summary>
        public StockAndPurchaseLimitsDto StockAndPurchaseLimits { get; set; }

        ///<summary>
        /// 运费模板
        ///</summary>
        public DeliveryConfitDto DeliveryConfigs { get; set; }

        /// <summary>
        /// 赠品管理
        /// </summary>
        public List<GiftDto> Gifts { get; set; }

        ///<summary>
        /// 三级分销管理
        ///</summary>
        public DistributionConfigDto DistributionConfig { get; set; }

    }

    /// <summary>
    /// Basic section of a goods detail. CategoryIds holds CategoryDto objects rather than bare ids.
    /// Prices are decimal, so amounts keep exact cents. OpeningTime is a non-nullable DateTime, so
    /// an unset value reads as DateTime.MinValue rather than null.
    /// </summary>
    public class GoodsBasicDetailInfoDto
    {
        ///<summary>
        /// 商品类型
        ///</summary>
        public GoodsType Type { get; set; }

         ///<summary>
        /// 名称
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        /// 编码
        ///</summary>
        public string Code { get; set; }

         ///<summary>
        /// 分类
        ///</summary>
        public List<CategoryDto> CategoryIds { get; set; }

        ///<summary>
        /// 标签集合
        ///</summary>
        public List<string> TagNames { get; set; }

         ///<summary>
        /// 商品价格
        ///</summary>
        public decimal Price { get; set; }

        ///<summary>
        /// 上下架控制
        ///</summary>
        public GoodsOpeningTimeType OpeningTimeType { get; set; }

        ///<summary>
        /// 上下架时间
        ///</summary>
        public DateTime OpeningTime { get; set; }

        ///<summary>
        /// 商品图片集合
        ///</summary>
        public List<string> Thumbs { get; set; }

        ///<summary>
        /// 视频链接
        ///</summary>
        public string VideoUrl { get; set; }

        ///<summary>
        /// 简介
        ///</summary>
        public string Synopsis { get; set; }

        ///<summary>
        /// 分享简介
        ///</summary>
        public string ShareSynopsis { get; set; }

         ///<summary>
        /// 商品状态
        ///</summary>
        public GoodsStatus Status { get; set; }

        ///<summary>
        /// 库存
        ///</summary>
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
        public bool IsAutoRefund {get;set;}

         /// <summary>
        /// 是否赠礼
        /// </summary>
        public bool IsGift { get; set; }

        ///<summary>
       /// 购买按钮文案
       ///</summary>
       public  string PurchaseButton { get; set; }

       ///<summary>
       /// 是否为推荐商品
       ///</summary>
       public  bool IsRecommend { get; set; }

       ///<summary>
       /// 市场价
       ///</summary>
       public  decimal MarketPrice { get; set; }

       ///<summary>
       /// 成本价
       ///</summary>
       public  decimal CostPrice { get; set; }

       ///<summary>
       /// 权能价值
       ///</summary>
       public  List<EquityCardPriceDto> EquityCardPrice { get; set; }

      /// <summary>
      /// 供应商Id
      /// </summary>
      public Guid SupplierId { get; set; }

      /// <summary>
      /// ItemId is a long and LMItemId a string, so each is set on its own. An unset ItemId reads
      /// as 0 and an unset LMItemId reads as null.
      /// </summary>
      public long ItemId { get;set;}
      public string LMItemId { get;set;}
    }
}
