/*
 * Answers a probability game status change with only a boolean Result.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 编辑概率性小游戏状态响应
    /// </summary>
    public class UpdateProbabilityGamesStatusResponseDto
    {
        public bool Result { get; set; }
    }
}
