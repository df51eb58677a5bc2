using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// Activity summary. Config is raw text that must be deserialized into the config DTO that
    /// matches Type.
    /// </summary>
    public class ShopMarketingInfoDto
    {

        public Guid Id { get; set; }

        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 用户等级范围[]
        /// </summary>
        public string[] LevelIds { get; set; }

        /// <summary>
        /// 排斥优惠券
        /// </summary>
        public bool UseCoupon { get; set; }

        /// <summary>
        /// 不能使用满减优惠
        /// </summary>
        public bool UseReduction { get; set; }
        /// <summary>
        /// 不能使用积分抵扣
        /// </summary>
        public bool UseRedeemPoints { get; set; }

        /// <summary>
        /// 活动商品范围类型
        /// </summary>
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

        /// <summary>
        /// 营销配置，序列化为对应类型
        /// </summary>
        public string Config { get; set; }
    }

}
