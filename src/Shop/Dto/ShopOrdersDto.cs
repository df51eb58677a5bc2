using System;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// Order header. Id comes from the ABP EntityDto&lt;Guid&gt; base class. All money fields are
/// decimal. PayDate, DeliveryTime, SignTime, FinishTime and CloseTime cannot be null. When they are
/// unset they hold DateTime.MinValue, so a step not yet reached cannot be told apart by null.
/// DistributionUserId is nullable even though IsDistribution is a plain bool.
/// </summary>
public class ShopOrdersDto : EntityDto<Guid>
{
    /// <summary>
    /// Nullable because in ABP multi-tenancy a null tenant means the host side.
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; set; }

    /// <summary>
    /// 站点编码
    /// </summary>
    public string SiteCode { get; set; }

    /// <summary>
    /// 流水号
    /// </summary>
    public string No { get; set; }

    /// <summary>
    /// 订单类型
    /// </summary>
    public OrderType Type { get; set; }

    /// <summary>
    /// 订单分类
    /// </summary>
    public OrderCategory Category { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus Status { get; set; }

    /// <summary>
    /// 支付状态
    /// </summary>
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>
    /// 配送类型
    /// </summary>
    public DeliveryType DeliveryType { get; set; }

    /// <summary>
    /// 配送状态
    /// </summary>
    public DeliveryStatus DeliveryStatus { get; set; }

    /// <summary>
    /// 订单评价状态
    /// </summary>
    public EvaluateStatus EvaluateStatus { get; set; }

    /// <summary>
    /// 客户留言
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// 订单备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 商品总数量
    /// </summary>
    public int GoodsCount { get; set; }

    /// <summary>
    /// 总金额
    /// </summary>
    public decimal TotalAmount { get; set; }

    /// <summary>
    /// 邮费
    /// </summary>
    public decimal DeliveryMoney { get; set; }

    /// <summary>
    /// 优惠金额
    /// </summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>
    /// 调整金额
    /// </summary>
    public decimal AdjustMoney { get; set; }

    /// <summary>
    /// 实付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// 余额支付金额
    /// </summary>
    public decimal BalancePayMoney { get; set; }

    /// <summary>
    /// 积分抵扣金额
    /// </summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>
    /// 使用积分数量
    /// </summary>
    public int UsedPoints { get; set; }

    /// <summary>
    /// 佣金成本
    /// </summary>
    public decimal CommissionCost { get; set; }

    /// <summary>
    /// 订单支付时间
    /// </summary>
    public DateTime PayDate { get; set; }

    /// <summary>
    /// 发货时间
    /// </summary>
    public DateTime DeliveryTime { get; set; }

    /// <summary>
    /// 签收时间
    /// </summary>
    public DateTime SignTime { get; set; }

    /// <summary>
    /// 订单完成时间
    /// </summary>
    public DateTime FinishTime { get; set; }

    /// <summary>
    /// 订单关闭时间
    /// </summary>
    public DateTime CloseTime { get; set; }

    /// <summary>
    /// 订单锁定
    /// </summary>
    public bool IsLock { get; set; }

    /// <summary>
    /// 订单已评论
    /// </summary>
    public bool IsEvaluate { get; set; }

    /// <summary>
    /// 是否可退款
    /// </summary>
    public bool IsEnableRefund { get; set; }
    
    /// <summary>
    /// 是否分销
    /// </summary>
    public bool IsDistribution { get; set; }
    /// <summary>
    /// 分销员Id
    /// </summary>
    public Guid? DistributionUserId { get; set; }
    /// <summary>
    /// 是否开票
    /// </summary>
    public bool IsInvoice { get; set; }
     
}
