namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 创建订单返回
/// </summary>
public class CreateShopOrderResponseDto
{
    /// <summary>
    /// 创建成功的子订单Id
    /// </summary>
    public List<Guid> OrderIds { get; set; } = new List<Guid>();

    /// <summary>
    /// 合计支付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }
}
