namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Province, city and county each appear twice, as int ids and as names. The ids default to
    /// zero when not set, and nothing here checks that ids and names agree. UserEmail is the only
    /// nullable field.
    /// </summary>
    public class SupplierResponseDto
    {
          /// <summary>
        /// 快递发货人名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 省id
        /// </summary>
        public int ProvinceId { get; set; }
        /// <summary>
        /// 市id
        /// </summary>
        public int CityId { get; set; }
        /// <summary>
        /// 区县id
        /// </summary>
        public int CountyId { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string? UserEmail { get; set; }
        /// <summary>
        /// 省名字
        /// </summary>
        public string ProvinceName { get; set; }
        /// <summary>
        /// 市名字
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 区县名字
        /// </summary>
        public string CountyName { get; set; }
    }
}
