using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 修改优惠券状态请求数据传输类
/// </summary>
public class UpdateShopCouponsStatusRequestDto
{
    /// <summary>
    /// 状态
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
    public Status Status { get; set; }
}
