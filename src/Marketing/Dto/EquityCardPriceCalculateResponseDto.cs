/*
 * Response body holding the price computed for an equity card.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardPriceCalculateResponseDto
    {
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
    }
}
