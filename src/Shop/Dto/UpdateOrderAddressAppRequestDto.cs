using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// 修改订单收货地址参数
/// </summary>
public class UpdateOrderAddressAppRequestDto
{
    /// <summary>
    /// 收件人
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string UserName { get; set; }

    /// <summary>
    /// 详细地址
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Address { get; set; }

    /// <summary>
    /// 收件人联系方式
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Mobile { get; set; }

    /// <summary>
    /// 省份ID
    /// </summary>
    [Range(0, int.MaxValue)]
    public int ProvinceId { get; set; }

    /// <summary>
    /// 省份名称
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string ProvinceName { get; set; }

    /// <summary>
    /// 城市ID
    /// </summary>
    [Range(0, int.MaxValue)]
    public int CityId { get; set; }

    /// <summary>
    /// 城市名称
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string CityName { get; set; }

    /// <summary>
    /// 区县ID
    /// </summary>
    [Range(0, int.MaxValue)]
    public int CountyId { get; set; }

    /// <summary>
    /// 区县名称
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string CountyName { get; set; }
}
