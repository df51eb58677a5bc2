/*
 * Response body holding one Boolean Result flag for creating a probability game.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class CreateProbabilityGamesResponseDto
    {
        public bool Result { get; set; }
    }
}
