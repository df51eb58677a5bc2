namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 更新优惠券响应数据传输类
/// </summary>
public class UpdateShopCouponsResponseDto
{
    /// <summary>
    /// 更新结果
    /// </summary>
    public bool Result { get; set; } = false;
}
