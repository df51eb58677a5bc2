namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 删除优惠券响应数据传输类
/// </summary>
public class DeleteShopCouponsResponseDto
{
    /// <summary>
    /// 删除结果
    /// </summary>
    public bool Result { get; set; } = false;
}
