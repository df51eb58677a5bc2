using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 分页查询总订单发票请求Dto
/// </summary>
public class ShopTotalOrderInvoicePageRequestDto : PagingBase
{
    /// <summary>
    /// 站点Code
    /// </summary>
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 渠道Code
    /// </summary>
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string ChannelCode { get; set; }

    /// <summary>
    /// 发票状态
    /// </summary>
    [EnumDataType(typeof(InvoiceStatus), ErrorMessage = "未知类型")]
    public InvoiceStatus? InvoiceStatus { get; set; }

    /// <summary>
    /// 关键字
    /// </summary>
    [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Keyword { get; set; }

    /// <summary>
    /// 发票时间（开始）
    /// </summary>
    public DateTime? StartTime { get; set; }

    /// <summary>
    /// 发票时间（截止）
    /// </summary>
    public DateTime? EndTime { get; set; }
}
