/*
 * Asks for the invoice amount of one total order by its id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

public class ShopTotalOrderInvoiceAmountRequestDto
{
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid TotalOrderId { get; set; }
}
