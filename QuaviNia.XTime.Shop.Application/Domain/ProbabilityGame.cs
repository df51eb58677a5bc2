using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 概率类小游戏（大转盘、摇骰子），奖品按概率抽取
/// </summary>
public class ProbabilityGame : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>游戏名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>游戏编码</summary>
    public string? Code { get; set; }

    /// <summary>游戏类型：大转盘、摇骰子</summary>
    public ProbabilityGameType Type { get; set; }

    /// <summary>活动类型：抽奖扣积分的为积分兑换，否则免费</summary>
    public ProbabilityGamesType ProbabilityGamesType { get; set; }

    /// <summary>开始时间</summary>
    public DateTime StartDate { get; set; }

    /// <summary>结束时间</summary>
    public DateTime EndDate { get; set; }

    /// <summary>参与方式</summary>
    public ProbabilityGamesJoinType JoinType { get; set; }

    /// <summary>抽奖扣除积分</summary>
    public int DeductionPointCount { get; set; }

    /// <summary>游戏简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>每人每天可参与次数，0 表示不限</summary>
    public int JoinLimitTime { get; set; }

    /// <summary>每人累计可参与次数，0 表示不限</summary>
    public int TotalJoinLimitTime { get; set; }

    /// <summary>每人可中奖次数，0 表示不限</summary>
    public int WinCount { get; set; }

    /// <summary>游戏配置（ProbabilityGamesConfigDto 的 JSON）</summary>
    public string Config { get; set; } = null!;

    /// <summary>规则说明</summary>
    public string? Rules { get; set; }

    /// <summary>分享标题</summary>
    public string? ShareTitle { get; set; }

    /// <summary>分享描述</summary>
    public string? ShareDescription { get; set; }

    /// <summary>分享封面图</summary>
    public string? ThumbImg { get; set; }

    /// <summary>状态：启用、禁用</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>奖品</summary>
    public List<ProbabilityGamePrize> Prizes { get; set; } = [];
}
