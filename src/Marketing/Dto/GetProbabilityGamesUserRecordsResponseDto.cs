using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 获取概率游戏记录响应实体类
/// </summary>
public class GetProbabilityGamesUserRecordsResponseDto
{
    /// <summary>
    /// 记录唯一标识符
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 游戏ID
    /// </summary>
    public Guid GameId { get; set; }

    /// <summary>
    /// 奖品ID
    /// </summary>
    public Guid PrizeId { get; set; }

    /// <summary>
    /// 奖品名称
    /// </summary>
    public string PrizeName { get; set; }

    /// <summary>
    /// 奖品积分数量
    /// </summary>
    public int RewardPointCount { get; set; }
    
    /// <summary>
    /// 奖品资金数量
    /// </summary>
    public float RewardCapital { get; set; }

    /// <summary>
    /// 奖品相关ID
    /// </summary>
    public Guid? RelateId { get; set; }

    /// <summary>
    /// 奖品关联名称
    /// </summary>
    public string RelatedName { get; set; }

    /// <summary>
    /// 是否中奖
    /// </summary>
    public bool IsWin { get; set; }

    /// <summary>
    /// 奖品类型
    /// </summary>
    public PrizeType PrizeType { get; set; }

    /// <summary>
    /// 领取状态
    /// </summary>
    public PrizeReceiveStatus Status { get; set; }
    
    /// <summary>
    /// 记录创建时间
    /// </summary>
    public DateTime CreateDate { get; set; }
}
