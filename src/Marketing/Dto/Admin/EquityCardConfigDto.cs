using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum.Layout;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 权益卡配置dto
    /// </summary>
    public class EquityCardConfigDto
    {
        /// <summary>
        /// 附加信息
        /// </summary>
        public string AdditionalInformation { get; set; }
        /// <summary>
        /// 权益配置
        /// </summary>
        public EquityCardRightsConfig Rights { get; set; }
        /// <summary>
        /// 礼品配置
        /// </summary>
        public EquityGiftConfig? Gifts { get; set; }
        /// <summary>
        /// 分销配置
        /// </summary>
        public DistributionConfigDto DistributionConfig { get; set; }
        /// <summary>
        /// 分享海报
        /// </summary>
        public List<DistributionPoserConfigItem>  DistributionPoserConfig { get; set; }
        /// <summary>
        /// 乐园推荐
        /// </summary>
        public List<string> Recommendations { get; set; }
    }

    /// <summary>
    /// 权益卡的权力配置
    /// </summary>
    public class EquityCardRightsConfig
    {
        /// <summary>
        /// 免运费
        /// </summary>
        public float FreeShippingThreshold { get; set; }
        /// <summary>
        /// 购物折扣
        /// </summary>
        public float ShoppingDiscount { get; set; }
        /// <summary>
        /// 积分倍率
        /// </summary>
        public float PointMagnification { get; set; }
    }
    /// <summary>
    /// 权益卡赠送礼品相关配置
    /// </summary>
    public class EquityGiftConfig
    {
        /// <summary>
        /// 赠送积分
        /// </summary>
        public float PresentPoints { get; set; }
        /// <summary>
        /// 赠送红包
        /// </summary>
        public float PresentRedEnvelopes { get; set; }
        /// <summary>
        /// 赠送优惠券
        /// </summary>
        public List<PresentCouponDto> PresentCouponList { get; set; }
        /// <summary>
        /// 赠送商品
        /// </summary>
        public List<PresentGoodsDto> PresentGoodsList { get; set; }
    }

    /// <summary>
    /// 优惠卷dto
    /// </summary>
    public class PresentCouponDto
    {
        /// <summary>
        /// The coupon is referenced by Id; Name sits beside it as a second field.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Nothing in this type keeps Name in step with the coupon behind Id.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 赠送商品dto
    /// </summary>
    public class PresentGoodsDto
    {
        /// <summary>
        /// Points at a SKU, not at a goods record, so pass a SKU id.
        /// </summary>
        public Guid SKUId { get; set; }
        /// <summary>
        /// Name is kept next to SKUId; the two are not linked by this type.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 权益卡分销Config配置dto
    /// </summary>
    public class DistributionConfigDto
    {
        /// <summary>
        /// 一级分销比例(分销员根)
        /// </summary>
        public float? PercentLv1 { get; set; } = 0;
        /// <summary>
        /// 二级分销比例
        /// </summary>
        public float? PercentLv2 { get; set; } = 0;
    }

    /// <summary>
    /// 权益卡分销海报配置类
    /// </summary>
    public class DistributionPoserConfigItem
    {
        /// <summary>
        /// 配置类型
        /// </summary>
        public ConfigItemType Type { get; set; }
        /// <summary>
        /// 元素类型
        /// </summary>
        public ElementType ElementType { get; set; }

        /// <summary>
        /// Coordinates are strings, not numbers, so no numeric range or format check applies.
        /// </summary>
        public string XCoordinate { get; set; }

        public string YCoordinate { get; set; }
        /// <summary>
        /// Text类型：文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Img类型：图片地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Text类型：文字颜色
        /// </summary>
        public string Color { get; set; }
        /// <summary>
        /// Text类型：文字大小
        /// </summary>
        public int FontSize { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public string Width { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        public string Height { get; set; }
        /// <summary>
        /// Img类型：是否居中
        /// </summary>
        public string Align { get; set; }

        /// <summary>
        /// Padding is a free string like Width, Height and Align; its format is not enforced here.
        /// </summary>
        public string Padding { get; set; }
        /// <summary>
        /// Qrcode类型专用，公众号或小程序为否，为自定义时需要定义颜色的时候为是
        /// </summary>
        public bool IsCanvas { get; set; }
        /// <summary>
        /// 层叠顺序： 值越小越在的上一层
        /// </summary>
        public int Layer { get; set; }
    }
}
