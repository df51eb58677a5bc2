using QuaviNia.XTime.Shop.Enum.Layout;
using System.Security;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

public class EquityCardConfigDto
{
    /// <summary>
    /// 备注
    /// </summary>
    public string AdditionalInformation { get; set; }

    /// <summary>
    /// 会员卡权益
    /// </summary>
    public EquityCardRightsConfig Rights { get; set; }

    /// <summary>
    /// 会员卡赠礼
    /// </summary>
    public EquityGiftConfig Gifts { get; set; }

    /// <summary>
    /// 推广配置（废弃）
    /// </summary>
    public DistributionConfigDto DistributionConfig { get; set; }

    /// <summary>
    /// 会员卡海报（推广配置）
    /// </summary>
    public List<DistributionPoserConfigItem> DistributionPoserConfig { get; set; }

    /// <summary>
    /// 特权说明
    /// </summary>
    public List<string> Recommendations { get; set; }
}

public class EquityCardRightsConfig
{
    /// <summary>
    /// 运费减免
    /// </summary>
    public float FreeShippingThreshold { get; set; }

    /// <summary>
    /// 消费折扣
    /// </summary>
    public float ShoppingDiscount { get; set; }

    /// <summary>
    /// 积分倍率
    /// </summary>
    public float PointMagnification { get; set; }
}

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

public class PresentCouponDto
{
    /// <summary>
    /// 优惠券模板ID
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 优惠券名称
    /// </summary>
    public string Name { get; set; }
}

public class PresentGoodsDto
{
    /// <summary>
    /// 商品SKUID
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string Name { get; set; }
}

public class DistributionConfigDto
{
    /// <summary>
    /// 推广比例 一级%
    /// </summary>
    public float? PercentLv1 { get; set; } = 0;

    /// <summary>
    /// 推广比例 二级%
    /// </summary>
    public float? PercentLv2 { get; set; } = 0;
}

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
    /// X坐标
    /// </summary>
    public string XCoordinate { get; set; }

    /// <summary>
    /// Y坐标
    /// </summary>
    public string YCoordinate { get; set; }

    /// <summary>
    /// 文本
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// 链接地址
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// 颜色
    /// </summary>
    public string Color { get; set; }

    /// <summary>
    /// 文字大小
    /// </summary>
    public int FontSize { get; set; }

    /// <summary>
    /// 宽度
    /// </summary>
    public string Width { get; set; }

    /// <summary>
    /// 高度
    /// </summary>
    public string Height { get; set; }

    /// <summary>
    /// 对齐方式（left、right、center）
    /// </summary>
    public string Align { get; set; }

    /// <summary>
    /// 内边距（0,0,0,0）
    /// </summary>
    public string Padding { get; set; }

    /// <summary>
    /// 是否画布数据
    /// </summary>
    public bool IsCanvas { get; set; }

    /// <summary>
    /// 层级
    /// </summary>
    public int Layer { get; set; }
}
