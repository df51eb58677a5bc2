using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Row shape for the paged game list; it exposes ProbabilityGamesType, whereas the detail DTO
    /// exposes Type as ProbabilityGameType.
    /// </summary>
    public class GetProbabilityGamesPageResponseDto
    {
        /// <summary>
		/// 主键
		/// </summary>
		public Guid Id { get; set; }
        /// <summary>
        /// 游戏名称
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 总参与人数
        /// </summary>
        public int TotalJoinUser { get; set; }

        /// <summary>
        /// 总获客人数
        /// </summary>
        public int TotalWinUser { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// 游戏类型
        /// </summary>
        public ProbabilityGamesType ProbabilityGamesType { get; set; }
    }
}
