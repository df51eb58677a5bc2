/*
 * Carries the storefront's paged goods query and its results. GoodsPageRequestDto extends
 * PagingBase with filters: site and channel codes are required, while keyword, recommend flag and
 * coupon Id default to empty string, false and Guid.Empty. Each GoodsPageResponseDto row describes
 * one goods with optional marketing data and a list of ShopGoodsSkuDto entries. ShopGoodsSkuDto is
 * also used by the other public goods responses in this namespace.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// 前台按SPU查询商品请求Dto
    /// </summary>
    public class GoodsPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点编号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ChannelCode { get; set; }

         /// <summary>
        /// 商品类型
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 分类ID
        /// </summary>
        public Guid CategoryId { get; set; }

       /// <summary>
       /// 排序类型
       /// </summary>
        public GoodsSortType SortType { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType MarketingType { get; set; }

        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        public string Keyword { get; set; } = string.Empty;

        /// <summary>
        /// 是否推荐
        /// </summary>
        public bool IsRecommend { get; set; } = false;

        ///<summary>
       /// 优惠券Id
       ///</summary>
        public Guid? CouponsId { get; set; } = Guid.Empty;
    }

    /// <summary>
    /// Id comes from EntityDto&lt;Guid&gt;. The marketing fields are nullable, so a row can leave
    /// them unset without any default values showing up.
    /// </summary>
    public class GoodsPageResponseDto : Volo.Abp.Application.Dtos.EntityDto<Guid>
    {
        public string Name { get; set; }
        /// <summary>
        /// Because this is an output type, the limit takes effect only if something validates this
        /// object; it is not checked when the object is filled in code.
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; set; }
        public GoodsType Type { get; set; }
        public string Thumb { get; set; }
        public decimal Price { get; set; }
        public decimal MarketPrice { get; set; }
        public int SalesVolume { get; set; }
        public Guid? MarketingId { get; set; }
        public string? MarketingTag { get; set; }
        public Guid? MarketingGoodsId { get; set; }
        public Guid? MarketingGoodsSkuId { get; set; }
        public ShopMarketingType? MarketingType { get; set; }
        /// <summary>
        /// Declared as object, so its serialized shape follows whatever runtime type is assigned.
        /// </summary>
        public object? MarketingConfig { get; set; }

        /// <summary>
        /// 满减营销活动配置
        /// </summary>
        public List<FullDiscountConfigDto> MarketingDiscountConfig { get; set; }

        /// <summary>
        /// These nullable times, the discount and the present price stay null unless they are set.
        /// </summary>
        public DateTime? MarketingStartTime { get; set; }
        public DateTime? MarketingEndTime { get; set; }
        public float? Discount { get; set; }
        public decimal? PresentPrice { get; set; }

       /// <summary>
       /// Uses the Public EquityCardPriceDto, written out by full name. It starts as an empty list,
       /// so it can be iterated without a null check unless a caller assigns null.
       /// </summary>
       public List<QuaviNia.XTime.Shop.Marketing.Dto.Public.EquityCardPriceDto> EquityCardPrice { get; set; } = new List<QuaviNia.XTime.Shop.Marketing.Dto.Public.EquityCardPriceDto>();

       /// <summary>
       /// Starts empty, so a goods with no SKUs filled in serializes as an empty list rather than
       /// null.
       /// </summary>
       public   List<ShopGoodsSkuDto> ShopGoodsSku { get; set; } = new List<ShopGoodsSkuDto>();

       public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType {get;set;}

       public FullDiscountType? FullDiscountType {get;set;}
    }

    /// <summary>
    /// It has its own SkuId instead of an inherited Id, so it fits inside the goods responses that
    /// reference it.
    /// </summary>
    public class ShopGoodsSkuDto
    {
        /// <summary>
        /// SKUID
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 销量
        /// </summary>
        public int SalesVolume { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 权益卡价格
        /// </summary>
        public List<QuaviNia.XTime.Shop.Marketing.Dto.Public.EquityCardPriceDto> EquityCardPrice { get; set; } = new List<QuaviNia.XTime.Shop.Marketing.Dto.Public.EquityCardPriceDto>();
    }
}
