/*
 * Response body whose Result flag reports whether a promoter create or update succeeded.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardDistributionPromoterCreateUpdateResponseDto
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool Result { get; set; }
    }
}
