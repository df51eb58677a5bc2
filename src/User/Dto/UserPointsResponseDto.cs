/*
 * Holds two counts, Count and TotalCount, both starting at 0.
 */
namespace QuaviNia.XTime.Shop.User.Dto
{
    public class UserPointsResponseDto
    {
        public int Count { get; set; } = 0;

        public int TotalCount { get; set; } = 0;
    }
}
