using System;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// AppId is a Guid here, while OrderPayRequestDto takes ClientId as a string.
/// </summary>
public class OrderPayInfoRequestDto
{
    /// <summary>
    /// 订单Id
    /// </summary>
    public Guid OrderId { get; set; }
    /// <summary>
    /// Id
    /// </summary>
    public Guid AppId { get; set; }
    /// <summary>
    /// 订单号
    /// </summary>
    public string OrderNo { get; set; }
    /// <summary>
    /// 总金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }
    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }
    /// <summary>
    /// 权益卡名称
    /// </summary>
    public string EquityCardName { get; set; }
}
