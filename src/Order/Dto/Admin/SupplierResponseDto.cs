namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

public class SupplierResponseDto
{
    /// <summary>
    /// 供应商名称
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 供应商所在省id
    /// </summary>
    public int ProvinceId { get; set; }

    /// <summary>
    /// 供应商所在市id
    /// </summary>
    public int CityId { get; set; }

    /// <summary>
    /// 供应商所在区县id
    /// </summary>
    public int CountyId { get; set; }

    /// <summary>
    /// 供应商所在地详细地址(不含省市区)
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// 供应商负责人姓名
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 供应商负责人电话
    /// </summary>
    public string Mobile { get; set; }

    /// <summary>
    /// 供应商负责人电子邮箱
    /// </summary>
    public string UserEmail { get; set; }
    /// <summary>
    /// 供应商所在省名称
    /// </summary>
    public string ProvinceName { get; set; }

    /// <summary>
    /// 供应商所在市名称
    /// </summary>
    public string CityName { get; set; }

    /// <summary>
    /// 供应商所在区县名称
    /// </summary>
    public string CountyName { get; set; }
}
