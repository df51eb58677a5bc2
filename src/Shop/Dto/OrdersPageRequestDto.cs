using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// Required on SaleStatus and OrderCategory never fails, because enums are never null. EnumDataType
/// is what rejects numbers that are not defined members. An omitted OrderCategory means ShopOrder,
/// and DeliveryType binds to 0 when omitted. SearchType is a plain int, so values outside 1 to 3
/// are not rejected here.
/// </summary>
public class OrdersPageRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 关键字
    /// </summary>
    public string Keyword { get; set; } = string.Empty;

    /// <summary>
    /// 页码
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 每页条数
    /// </summary>
    public int PageSize { get; set; } = 10;

    /// <summary>
    /// 配送方式
    /// </summary>
    public DeliveryType DeliveryType { get; set; }

    /// <summary>
    /// 订单创建时间开始
    /// </summary>
    public DateTime? OrderCreateDateStart { get; set; }

    /// <summary>
    /// 订单创建时间结束
    /// </summary>
    public DateTime? OrderCreateDateEnd { get; set; }

    /// <summary>
    /// 创建时间范围 暂时只有3个月内和3个月外
    /// </summary>
    public int? OrderCreateDateRange { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus? Status { get; set; }

    /// <summary>
    /// 售后状态
    /// </summary>
    public AfterSaleStatus? AfterSaleStatus { get; set; }

    /// <summary>
    /// 搜索类型：1订单号，2收件人挡位 3商品名称
    /// </summary>
    public int SearchType { set; get; } = 1;

    /// <summary>
    /// 售后状态
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(SaleStatus), ErrorMessage = "未知类型")]
    public SaleStatus SaleStatus { get; set; } 
    
    /// <summary>
    /// 订单类型
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(OrderCategory), ErrorMessage = "未知类型")]
    public OrderCategory OrderCategory { get; set; } = OrderCategory.ShopOrder;
}
