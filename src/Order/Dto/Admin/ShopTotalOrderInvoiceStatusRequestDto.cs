using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 总订单发票状态修改请求Dto
/// </summary>
public class ShopTotalOrderInvoiceStatusRequestDto
{
    /// <summary>
    /// 发票状态
    /// </summary>
    [EnumDataType(typeof(InvoiceStatus), ErrorMessage = "未知类型")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public InvoiceStatus InvoiceStatus { get; set; }
}
