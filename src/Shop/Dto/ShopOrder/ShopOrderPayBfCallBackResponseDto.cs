namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 包付回调
/// </summary>
public class ShopOrderPayBfCallBackResponseDto
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public bool Result { get; set; }
    /// <summary>
    /// 用户id
    /// </summary>
    public Guid? UserId { get; set; }
    /// <summary>
    /// 总订单
    /// </summary>
    public Guid TotalOrderId { get; set; }
}
