using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Detail view of one game, bundling its prize list and its config object.
    /// </summary>
    public class GetProbabilityGamesResponseDto
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public string? Code { get; set; }

        public ProbabilityGameType Type { get; set; }

        public int DeductionPointCount { get; set; }

        public string? Synopsis { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
        /// <summary>
        /// 参与方式
        /// </summary>
        public ProbabilityGamesJoinType JoinType { get; set; }
        /// <summary>
        /// 参与限制次数
        /// </summary>
        public int JoinLimitTime { get; set; }
        /// <summary>
        /// 累计参与总次数
        /// </summary>
        public int TotalJoinLimitTime { get; set; }
        /// <summary>
        /// 中奖次数
        /// </summary>
        public int WinCount { get; set; }

        /// <summary>
        /// 小游戏说明
        /// </summary>
        public string? Rules { get; set; }

        /// <summary>
        /// 分享标题
        /// </summary>
        public string? ShareTitle { get; set; }
        /// <summary>
        /// 分享简介
        /// </summary>
        public string? ShareDescription { get; set; }

        /// <summary>
        /// 游戏图
        /// </summary>
        public string ThumbImg { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until assigned. Config below starts as a new
        /// instance, so readers can touch it without a null check.
        /// </summary>
        public List<GamePrizesDto> ProbabilityGamePrizes { get; set; }

        /// <summary>
        /// 游戏配置
        /// </summary>
        public ProbabilityGamesConfigDto Config { get; set; } = new ProbabilityGamesConfigDto();
    }

    /// <summary>
    /// One prize entry of a game. Rate and Capital are float, while order money elsewhere uses
    /// decimal.
    /// </summary>
    public class GamePrizesDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id { get; set; }        
        /// <summary>
        /// 奖品名称
        /// </summary>
        public string Name { get; set; }        
        /// <summary>
        /// 奖品图片
        /// </summary>
        public string Thumb { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public PrizeType Type { get; set; }
        /// <summary>
        /// Non-nullable, so a prize with no related item can only show Guid.Empty here.
        /// </summary>
        public Guid RelateId { get; set; }
        /// <summary>
        /// 相关名称
        /// </summary>
        public string? RelatedName { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public int PointCount { get; set; }

        /// <summary>
        /// 赠送现金
        /// </summary>
        public float Capital { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 奖品概率
        /// </summary>
        public float Rate { get; set; }
    }
}
