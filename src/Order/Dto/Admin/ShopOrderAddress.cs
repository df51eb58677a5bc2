namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

public class ShopOrderAddress
{
    /// <summary>
    /// 收货人姓名
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// 收货人联系电话
    /// </summary>
    public string Mobile { get; set; }

    /// <summary>
    /// 收货区域省ID
    /// </summary>
    public int ProvinceId { get; set; }

    /// <summary>
    /// 收货区域省名称
    /// </summary>
    public string ProvinceName { get; set; }

    /// <summary>
    /// 收货区域市ID
    /// </summary>
    public int CityId { get; set; }

    /// <summary>
    /// 收货区域市名称
    /// </summary>
    public string CityName { get; set; }

    /// <summary>
    /// 收货区域区/县ID
    /// </summary>
    public int CountyId { get; set; }

    /// <summary>
    /// 收货区域区/县名称
    /// </summary>
    public string CountyName { get; set; }
}
