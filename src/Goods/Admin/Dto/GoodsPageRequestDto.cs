using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 分页获取商品信息请求DTO
    /// </summary>
    public class GoodsPageRequestDto : PagingBase
    {
        /// <summary>
        /// 商品类型 1-实物商品 2-虚拟消费券商品 3-消费券 4-虚拟商品 5-权益卡 9-服务类商品
        /// </summary>
        [EnumDataType(typeof(GoodsType), ErrorMessage = "未知类型")]
        public GoodsType? Type { get; set; }

        /// <summary>
        /// 分类ID
        /// </summary>
        public Guid? CategoryId { get; set; }

        /// <summary>
        /// 状态 0-下架 1-上架
        /// </summary>
        [EnumDataType(typeof(GoodsStatus), ErrorMessage = "未知类型")]
        public GoodsStatus? Status { get; set; }

        /// <summary>
        /// 渠道标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 搜索关键字 根据商品名称或者编码模糊查询
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Keyword { get; set; }

        /// <summary>
        /// 搜索是否推荐的商品 0-不推荐 1-推荐
        /// </summary>
        public bool? IsRecommend { get; set; }

        /// <summary>
        /// 搜索营销开始时间
        /// </summary>
        public DateTime? MarketingStartTime { get; set; }

        /// <summary>
        /// 搜索营销结束时间
        /// </summary>
        public DateTime? MarketingEndTime { get; set; }
        /// <summary>
        /// 是否礼品
        /// </summary>
        public bool? IsGift { get; set; }
    }

    /// <summary>
    /// 分页获取商品信息响应DTO
    /// </summary>
    public class GoodsPageResponseDto
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid GoodsId { get; set; }

        /// <summary>
        /// 商品主图缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商品类型 1-实物商品 2-虚拟消费券商品 3-消费券 4-虚拟商品 5-权益卡 9-服务类商品
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 总库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 状态 0-下架 1-上架
        /// </summary>
        public GoodsStatus Status { get; set; }

        /// <summary>
        /// 是否推荐 0-不推荐 1-推荐
        /// </summary>
        public bool IsRecommend { get; set; }
        /// <summary>
        /// 商品SKU
        /// </summary>
        public System.Collections.Generic.List<GoodSkuDto> GoodSku { get; set; }
    }

    /// <summary>
    /// 商品SKU
    /// </summary>
    public class GoodSkuDto
    {
        /// <summary>
        /// SKUID
        /// </summary>
        public Guid SkuId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// 规格信息
        /// </summary>
        public string Specifications { get; set; }
        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }
        /// <summary>
        /// 商品缩略图
        /// </summary>
        public string Thumb { get; set; }
        /// <summary>
        /// 是否进入营销
        /// </summary>
        public bool? IsMarketing { get; set; }
        /// <summary>
        /// 营销ID
        /// </summary>
        public Guid? MarketingId { get; set; }

    }
}
