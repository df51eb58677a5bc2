using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Supplier.Dto.Admin
{
    /// <summary>
    /// One row of the supplier page: the create request's fields plus Id, without SiteCode. Region
    /// ids are plain ints, and this type does not tie county to city or city to province. Lower
    /// Sort values are listed first.
    /// </summary>
    public class GetSupplierPageResponseDto
    {

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string? Synopsis { get; set; }

        /// <summary>
        /// 供应商Code
        /// </summary>
        public string Code { get; set; } = null!;

        /// <summary>
        /// 地区 --省
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// 地区 --市
        /// </summary>
        public int CityId { get; set; }

        /// <summary>
        /// 地区 --区/县
        /// </summary>
        public int CountyId { get; set; }

        /// <summary>
        /// 地区 --详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 负责人手机号
        /// </summary>
        public string UserMobile { get; set; }
        /// <summary>
        /// 负责人邮箱
        /// </summary>
        public string? UserEmail { get; set; }

        /// <summary>
        /// 排序（数字越小栏位越靠前）
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public QuaviNia.XTime.Enum.Status Status { get; set; }
        /// <summary>
        /// 类型（供应商类型）
        /// </summary>
        public SupplierType SupplierType { get; set; }
    }
}
