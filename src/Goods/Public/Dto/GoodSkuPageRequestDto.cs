using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// 前台按SKU查询商品请求Dto
    /// </summary>
    public class GoodSkuPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点编号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

         /// <summary>
        /// 商品类型
        /// </summary>
        [EnumDataType(typeof(GoodsType), ErrorMessage = "未知类型")]
        public GoodsType? Type { get; set; }

        /// <summary>
        /// 分类ID
        /// </summary>
        public Guid CategoryId { get; set; }

        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Keyword { get; set; } 

        /// <summary>
        /// 是否推荐
        /// </summary>
        public bool? IsRecommend { get; set; }

        ///<summary>
       /// 优惠券Id
       ///</summary>
        public Guid CouponsId { get; set; }  
       
       /// <summary>
       /// 营销Id
       /// </summary>
       public Guid MarketingId { get; set; }  
       
       /// <summary>
       /// 营销类型
       /// </summary>
       [EnumDataType(typeof(ShopMarketingType), ErrorMessage = "未知类型")]
       public ShopMarketingType? MarketingType { get; set; }  
       
       /// <summary>
       ///排序类型
       /// </summary>
       [EnumDataType(typeof(GoodsSortType), ErrorMessage = "未知类型")]
       public GoodsSortType SortType { get; set; } = GoodsSortType.Newest;
    }

    /// <summary>
    /// SKU商品Dto
    /// </summary>
    public class GoodSkuPageResponseDto : Volo.Abp.Application.Dtos.EntityDto<Guid>
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商品简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        ///商品类型
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 商品缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 商品市场价
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 销量
        /// </summary>
        public int SalesVolume { get; set; }

        /// <summary>
        /// 商品SKU
        /// </summary>
        public ShopGoodsSkuDto ShopGoodsSkuInfo { get; set; }

        /// <summary>
        /// 营销信息，若需要指出营销信息则一定需要传入营销Id
        /// </summary>
        public MarketingInfo? MarketingInfo { get; set; }
    }

    /// <summary>
    /// 营销信息
    /// </summary>
    public class MarketingInfo
    {
        /// <summary>
        /// 营销Id
        /// </summary>
        public Guid MarketingId { get; set; }
        /// <summary>
        /// 营销标签
        /// </summary>
        public string? MarketingTag { get; set; }
        /// <summary>
        /// 营销名称
        /// </summary>
        public string? Title { get; set; }
        /// <summary>
        /// 营销商品id
        /// </summary>
        public  Guid MarketingGoodsId { get; set; }
        /// <summary>
        /// 营销商品SkuId
        /// </summary>
        public Guid MarketingGoodsSkuId { get; set; }
        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType MarketingType { get; set; }
        /// <summary>
        /// 营销活动配置 --此处带出原始配置
        /// </summary>
        public object? MarketingConfig { get; set; }

        /// <summary>
        /// 营销活动配置 --此处带出原始配置
        /// </summary>
        public string? Config { get; set; }

        /// <summary>
        /// 满减营销活动配置
        /// </summary>
        public List<FullDiscountConfigDto> MarketingDiscountConfig { get; set; }

        /// <summary>
        /// 营销开始时间
        /// </summary>
        public DateTime MarketingStartTime { get; set; }
        /// <summary>
        /// 营销结束时间
        /// </summary>
        public DateTime MarketingEndTime { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public float Discount { get; set; }
        /// <summary>
        /// 现价
        /// </summary>
        public decimal PresentPrice { get; set; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingDiscountType? DiscountType { get; set; }
        /// <summary>
        /// 营销进度
        /// 1、拼团当前进度进度（已拼人数/总拼团人数）
        /// 2、砍价当前进度（已砍价金额/总砍价金额）
        /// </summary>
        public decimal Progress { get; set; }
        /// <summary>
        /// 营销商品库存
        /// </summary>
        public int Stock { get; set; }
        /// <summary>
        /// 商品种类
        /// </summary>
        public ShopMarketingGoodType GoodType { get; set; }
    }
}
