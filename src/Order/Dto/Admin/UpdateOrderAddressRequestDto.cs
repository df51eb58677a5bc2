using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 修改订单收货人地址请求Dto
/// </summary>
public class UpdateOrderAddressRequestDto
{
    /// <summary>
    /// 收货人姓名
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string UserName { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Address { get; set; }

    /// <summary>
    /// 收货人联系电话
    /// </summary>
    [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Mobile { get; set; }

    /// <summary>
    /// 收货区域省ID
    /// </summary>
    public int ProvinceId { get; set; } = 0;

    /// <summary>
    /// 收货区域省名称
    /// </summary>
    public string ProvinceName { get; set; }

    /// <summary>
    /// 收货区域市ID
    /// </summary>
    public int CityId { get; set; } = 0;

    /// <summary>
    /// 收货区域市名称
    /// </summary>
    public string CityName { get; set; }

    /// <summary>
    /// 收货区域区/县ID
    /// </summary>
    public int CountyId { get; set; } = 0;

    /// <summary>
    /// 收货区域区/县名称
    /// </summary>
    public string CountyName { get; set; }
}
