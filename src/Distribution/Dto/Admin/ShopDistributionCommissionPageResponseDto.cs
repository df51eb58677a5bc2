using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 店铺分销预计佣金分页查询相应数据传输类
/// </summary>
public class ShopDistributionCommissionPageResponseDto
{
    /// <summary>
    /// 分销员
    /// </summary>
    public string DistributionName { get; set; }

    /// <summary>
    /// 订单号
    /// </summary>
    public string OrderNo { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string GoodsName { get; set; }

    /// <summary>
    /// SKu名称
    /// </summary>
    public string SkuName { get; set; }

    /// <summary>
    /// Sku标题
    /// </summary>
    public string SkuTitle { get; set; }

    /// <summary>
    /// 数量
    /// </summary>
    public int GoodsCount { get; set; } = 0;

    /// <summary>
    /// 支付金额
    /// </summary>
    public decimal PayAmount { get; set; } = 0;

    /// <summary>
    /// 退款金额
    /// </summary>
    public decimal RefundAmount { get; set; } = 0;

    /// <summary>
    /// 佣金百分比
    /// </summary>
    public float Percent { get; set; } = 0;

    /// <summary>
    /// 佣金
    /// </summary>
    public decimal Commission { get; set; } = 0;

    /// <summary>
    /// 订单创建时
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public ShopCommissionStatus Status { get; set; }
}
