using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    /// <summary>
    /// One marketing activity in the public list. LevelInfos starts as an empty list, so callers
    /// can enumerate it without a null check. OrderExpire is in minutes, so 30 means half an hour.
    /// </summary>
    public class GetShopMarketingListResponseDto
    {
        /// <summary>
        /// Activity id. MarketingSessionId is a separate, nullable id and may be absent.
        /// </summary>
        public Guid Id { get; set; }
        
        /// <summary>
        /// 活动场次Id
        /// </summary>
        public Guid? MarketingSessionId { get; set; }  
        
        /// <summary>
        /// 活动标题
        /// </summary>
        public string Title { get; set; }  
        
        /// <summary>
        /// 活动图片
        /// </summary>
        public string ImgUrl { get; set; }  
        
        /// <summary>
        /// 活动标签
        /// </summary>
        public string Tag { get; set; }
        
        /// <summary>
        /// 订单过期时间（分钟）
        /// </summary>
        public int OrderExpire { get; set; }
        
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        
        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 可用等级配置（优惠券或赠送会员特权或者权益卡 可用的等级）
        /// </summary>
        public List<ShopMarketingLevelsDto> LevelInfos { get; set; } = new List<ShopMarketingLevelsDto>();

        /// <summary>
        /// 营销简介
        /// </summary>
        public string Introduce { get; set; }

        /// <summary>
        /// 优惠券
        /// </summary>
        public bool UseCoupon { get; set; }

        /// <summary>
        /// 满减满折
        /// </summary>
        public bool UseReduction { get; set; }

        /// <summary>
        /// 积分抵现
        /// </summary>
        public bool UseRedeemPoints { get; set; }

        /// <summary>
        /// 营销活动状态
        /// </summary>
        public ShopMarketingStatus ShopMarketingStatus { get; set; }

        /// <summary>
        /// 商品添加方式
        /// </summary>
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

        /// <summary>
        /// 是否推荐
        /// </summary>
        public bool IsRecommend { get; set; }
        
    }

    /// <summary>
    /// Minimal id/name pair for a level that may use the activity's coupon, privilege or card.
    /// </summary>
    public class ShopMarketingLevelsDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
