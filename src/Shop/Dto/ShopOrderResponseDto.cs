/*
 * Pairs a total order identifier with the total amount to pay.
 */
using System;

namespace QuaviNia.XTime.Shop.Shop.Dto;

public class ShopOrderResponseDto
{
    public Guid TotalOrderId { get; set; }

    public decimal TotalPayMoney { get; set; }
}
