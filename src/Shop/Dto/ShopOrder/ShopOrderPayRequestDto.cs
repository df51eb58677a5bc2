/*
 * Payment request body: validation requires a total order and a PayMethod, which must be a defined
 * enum value or it fails with an error message.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 支付订单
/// </summary>
public class ShopOrderPayRequestDto
{
    /// <summary>
    /// 支付总订单
    /// </summary>
    [Required]
    public TotalOrderRequestDto TotalOrderRequestDto { get; set; }

    /// <summary>
    /// 支付方式
    /// </summary>
    [Required]
    [EnumDataType(typeof(PayMethod), ErrorMessage = "未知类型")]
    public PayMethod PayMethod { get; set; }

    /// <summary>
    /// Optional extra payment input: nullable and not Required, so validation passes when it is
    /// omitted.
    /// </summary>
    public UnifiedOrderCreateRequestDto? UnifiedOrderCreateRequestDto { get; set; }
}
