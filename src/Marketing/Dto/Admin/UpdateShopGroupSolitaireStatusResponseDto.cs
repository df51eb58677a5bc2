/*
 * Reply to a group solitaire status update, with a boolean result.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class UpdateShopGroupSolitaireStatusResponseDto
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Result { get; set; }

    }
}
