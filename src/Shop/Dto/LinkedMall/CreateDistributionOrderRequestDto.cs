using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    /// <summary>
    /// One request carries several SKU lines under a single TotalNo. The address fields and UserId
    /// are all nullable and are not validated here.
    /// </summary>
    public class CreateDistributionOrderRequestDto
    {
        /// <summary>
        /// 分销订单Sku明细
        /// </summary>
        public List<GoodSkuInfoDto> GoodSkuInfo { get; set; }

        /// <summary>
        /// 总订单编号
        /// </summary>
        public string TotalNo { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public string? ProvinceName { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string? CityName { get; set; }

        /// <summary>
        /// 县/区
        /// </summary>
        public string? CountyName { get; set; }
        /// <summary>
        /// Person's name, kept with Mobile and Address. It is nullable like every other address
        /// field.
        /// </summary>
        public string? UserName { get; set; }

        /// <summary>
        /// 用户手机号
        /// </summary>
        public string? Mobile { get; set; }

        /// <summary>
        /// 地址信息
        /// </summary>
        public string? Address { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid? UserId { get; set; }


    }
}
