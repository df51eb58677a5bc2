namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 总订单发票状态修改返回Dto
/// </summary>
public class ShopTotalOrderInvoiceStatusResponseDto
{
    /// <summary>
    /// 修改是否成功
    /// </summary>
    public bool Result { get; set; }
}
