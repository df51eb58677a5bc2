/*
 * Paged query filtered by an optional bill id and bill period.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class DistributionBillDetailRequestDto: PagingBase
    {
        /// <summary>
        /// Each filter is capped at 200 characters by MaxLength.
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? BillId { get; set; }
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? BillPeriod { get; set; }
    }
}
