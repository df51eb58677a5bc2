/*
 * Reply to an activity page status change, with a boolean result.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class UpdateShopActivityPageStatusResponseDto
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Result { get; set; }
    }
}
