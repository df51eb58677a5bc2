using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 获取进行中的概率游戏
/// </summary>
public class GetInProgressProbabilityGamesResponseDto
{
    /// <summary>
    /// 概率游戏唯一标识
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 概率游戏名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 概率游戏类型
    /// </summary>
    public ProbabilityGameType Type { get; set; }

    /// <summary>
    /// 抽奖扣除积分
    /// </summary>
    public int DeductionPointCount { get; set; }

    /// <summary>
    /// 概率游戏简介
    /// </summary>
    public string Synopsis { get; set; }

    /// <summary>
    /// 概率游戏开始时间
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    /// 概率游戏结束时间
    /// </summary>
    public DateTime EndDate { get; set; }

    /// <summary>
    /// 分享标题
    /// </summary>
    public string ShareTitle { get; set; }

    /// <summary>
    /// 分享描述
    /// </summary>
    public string ShareDescription { get; set; }

    /// <summary>
    /// 缩略图URL
    /// </summary>
    public string ThumbImg { get; set; }
}
