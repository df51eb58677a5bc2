using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// 根据Key拿商品请求Dto
    /// </summary>
    public class ShopGoodsDetailRequestDto
    {

        /// <summary>
        /// 营销活动Id
        /// </summary>
        public Guid? MarketingId { get; set; }

    }

    /// <summary>
    /// 商品Dto
    /// </summary>
    public class ShopGoodsPageResponseDto : Volo.Abp.Application.Dtos.EntityDto<Guid>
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
        /// 营销活动Id
        /// </summary>
        public Guid? MarketingId { get; set; }

        /// <summary>
        /// 营销标签
        /// </summary>
        public string? MarketingTag { get; set; }

        /// <summary>
        /// 营销商品id
        /// </summary>
        public Guid? MarketingGoodsId { get; set; }

        /// <summary>
        /// 营销商品SkuId
        /// </summary>
        public Guid? MarketingGoodsSkuId { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType? MarketingType { get; set; }

         /// <summary>
        /// 营销活动配置
        /// </summary>
        public string? Config { get; set; }

        /// <summary>
        /// 营销开始时间
        /// </summary>
        public DateTime? MarketingStartTime { get; set; }
        /// <summary>
        /// 营销结束时间
        /// </summary>
        public DateTime? MarketingEndTime { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public float? Discount { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        public decimal? PresentPrice { get; set; }

        /// <summary>
        /// 权益卡价格
        /// </summary>
        public string  EquityCardPrice { get; set; }

        /// <summary>
        /// sku信息
        /// </summary>
        public   List<ShopGoodsSkuDto> ShopGoodsSku { get; set; } = new List<ShopGoodsSkuDto>();
    }


    /// <summary>
    /// 根据SKUId拿评价列表
    /// </summary> 
    public class ShopGoodsSkuReviewsPageRequestDto : PagingBase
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
        /// 商品SKU Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]

        public Guid SkuId { get; set; }

        /// <summary>
        /// 商品评价类型
        /// </summary>
        [EnumDataType(typeof(ShopGoodsReviewType), ErrorMessage = "未知类型")]
        public ShopGoodsReviewType? ReviewType { get; set; }
    }

    /// <summary>
    /// Review summary for one SKU. The four counts are kept next to the paged list rather than
    /// inside it. Each starts at 0, so an SKU with no reviews reports zeros rather than missing
    /// values.
    /// </summary>
    public class ShopGoodsSkuReviewsPageResponseDto
    {
        /// <summary>
        /// 全部评价总数
        /// </summary>
        public int AllCount { get; set; } = 0;

        /// <summary>
        /// 差评总数
        /// </summary>
        public int BadCount { get; set; } = 0;

        /// <summary>
        /// 中评总数
        /// </summary>
        public int MediumCount { get; set; } = 0;

        /// <summary>
        /// 好评总数
        /// </summary>
        public int GoodCount { get; set; } = 0;


        /// <summary>
        /// PagedResultDto carries TotalCount and the Items of the current page. This property is
        /// not initialised, so it is null until it is assigned, and consumers must check it before
        /// reading Items.
        /// </summary>
        public PagedResultDto<ShopGoodsSkuReviewsDto> ShopGoodsSkuReviews { get; set; }

    }

    /// <summary>
    /// SPU下Sku评价信息
    /// </summary>
    public class ShopGoodsSkuReviewsDto
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 评价内容
        /// </summary>
        public string UserMessage { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public List<string> Images { get; set; }

        /// <summary>
        /// 视频
        /// </summary>
        public string? Video { get; set; }

        /// <summary>
        /// 星级
        /// </summary>
        public int Star { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// 商家回复
        /// </summary>
        public string? BusinessReplyMessage { get; set; }

        /// <summary>
        /// 商家回复时间
        /// </summary>
        public DateTime BusinessReplyTime { get; set; }

        /// <summary>
        /// 评论时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
