/*
 * Request body that carries only the new Status enum value for a promoter.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardDistributionPromoterStatusChangeDto
    {
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }
    }
}
