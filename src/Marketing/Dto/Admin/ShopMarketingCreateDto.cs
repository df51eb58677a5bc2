using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销创建 
    /// </summary>
    [Serializable]
    public class ShopMarketingCreateDto
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 课程Session对应主键
        /// </summary>
        public Guid? MarketingSessionId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }

        /// <summary>
        /// 营销简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Introduce { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ImgUrl { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Tag { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 订单过期时间（默认30分钟，0表示不限制）
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int OrderExpire { get; set; } = 30;

        /// <summary>
        /// 营销类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ShopMarketingType), ErrorMessage = "未知类型")]
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public List<Guid> LevelIds { get; set; }

        /// <summary>
        /// 商品加入方式（指定商品、指定分类、指定标签）
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ShopMarketingGoodsJoinType), ErrorMessage = "未知类型")]
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<ShopMarketingGoodsCreateDto> GoodsList { get; set; }

        /// <summary>
        /// 达标后商品列表
        /// </summary>
        public List<ShopMarketingGoodsCreateDto> ReachStanderGoodsList { get; set; }

        /// <summary>
        /// 达成优惠配置
        /// </summary>
        public List<ShopMarketingDiscountConfigDto> DiscountConfigs { get; set; }

        /// <summary>
        /// 是否支持优惠券
        /// </summary>
        public bool UseCoupon { get; set; } = false;

        /// <summary>
        /// 是否支持折扣
        /// </summary>
        public bool UseReduction { get; set; } = false;

        /// <summary>
        /// 是否支持积分
        /// </summary>
        public bool UseRedeemPoints { get; set; } = false;

        /// <summary>
        /// 配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public object Config { get; set; }

        /// <summary>
        /// 是否推荐
        /// </summary>
        public bool IsRecommend { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        [EnumDataType(typeof(ShopMarketingDiscountConfigUnitType), ErrorMessage = "未知类型")]
        public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        [EnumDataType(typeof(FullDiscountType), ErrorMessage = "未知类型")]
        public FullDiscountType? FullDiscountType { get; set; }
    }
}
