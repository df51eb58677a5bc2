/*
 * Carries the new InvoiceStatus; a value that is not a defined member of the enum fails
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

public class UpdateShopTotalOrderInvoiceStatusRequestDto
{
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(InvoiceStatus), ErrorMessage = "未知类型")]
    public InvoiceStatus InvoiceStatus { get; set; }
}
