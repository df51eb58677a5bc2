namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 创建优惠券响应数据传输类
/// </summary>
public class CreateShopCouponsResponseDto
{
    /// <summary>
    /// 创建结果
    /// </summary>
    public bool Result { get; set; } = false;
}
