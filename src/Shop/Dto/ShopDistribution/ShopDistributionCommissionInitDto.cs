/*
 * Pairs a user id with a commission amount for distribution commission initialization.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution
{
    public class ShopDistributionCommissionInitDto
    {

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        public decimal Commission { get; set; }

    }
}
