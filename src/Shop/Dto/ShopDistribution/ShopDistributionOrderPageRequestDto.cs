/*
 * Requests a page of distribution commission orders, optionally narrowed by start date, end date
 * and commission status.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution
{
    /// <summary>
    /// Every filter is nullable; EnumDataType lets null pass, so Status is checked only when it is
    /// set.
    /// </summary>
    public class ShopDistributionOrderPageRequestDto : PagingBase
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [EnumDataType(typeof(ShopCommissionStatus), ErrorMessage = "未知类型")]
        public ShopCommissionStatus? Status { get; set; }

    }
}
