/*
 * Reports the activity update as one boolean Result.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class UpdateShopGroupSolitaireResponseDto
    {
        public bool Result { get; set; }
    }
}
