/*
 * Pairs by name with UpdateProbabilityGamesRequestDto, returning only a boolean Result.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 编辑概率类小游戏响应
    /// </summary>
    public class UpdateProbabilityGamesResponseDto
    {
        public bool Result { get; set; }
    }
}
