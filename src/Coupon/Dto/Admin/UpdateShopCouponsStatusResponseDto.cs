namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 修改优惠券状态响应数据传输类
/// </summary>
public class UpdateShopCouponsStatusResponseDto
{
    /// <summary>
    /// 修改结果
    /// </summary>
    public bool Result { get; set; } = false;
}
