using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 获取概率游戏响应实体类
/// </summary>
public class GetProbabilityGamesResponseDto
{
    /// <summary>
    /// 概率游戏唯一标识符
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
    /// 配置信息
    /// </summary>
    public ProbabilityGamesConfigDto Config { get; set; } = new ProbabilityGamesConfigDto();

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
    /// 玩法规则
    /// </summary>
    public string Rules { get; set; }
    
    /// <summary>
    /// 分享内容标题
    /// </summary>
    public string ShareTitle { get; set; }
    
    /// <summary>
    /// 分享内容描述
    /// </summary>
    public string ShareDescription { get; set; }
    
    /// <summary>
    /// 分享内容图片
    /// </summary>
    public string ThumbImg { get; set; }
    
    /// <summary>
    /// 概率游戏奖品
    /// </summary>
    public List<PrizesDto> ProbabilityGamePrizes { get; set; }=new();
    
    /// <summary>
    /// 概率游戏记录
    /// </summary>
    public List<PrizeRecordsDto> ProbabilityGameRecords { get; set; }=new ();

    /// <summary>
    /// 剩余可抽奖次数
    /// </summary>
    public int RemainderCount { get; set; } = 0;
}

/// <summary>
/// One prize of a probability game, listed in ProbabilityGamePrizes. That list starts empty rather
/// than null. RelateId is not nullable here, so a prize with no related item carries Guid.Empty.
/// Capital is a float, unlike the decimal money fields elsewhere in these DTOs.
/// </summary>
public class PrizesDto
{
    /// <summary>
    /// 概率游戏奖品唯一标识符
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 概率游戏奖品名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 概率游戏奖品缩略图
    /// </summary>
    public string Thumb { get; set; }

    /// <summary>
    /// 概率游戏奖品类型
    /// </summary>
    public PrizeType Type { get; set; }

    /// <summary>
    /// 奖品相关ID
    /// </summary>
    public Guid RelateId { get; set; }

    /// <summary>
    /// 奖品关联名称
    /// </summary>
    public string RelatedName { get; set; }

    /// <summary>
    /// 奖品积分数量
    /// </summary>
    public int PointCount { get; set; }
    
    /// <summary>
    /// 奖品资金数量
    /// </summary>
    public float Capital { get; set; }
}

/// <summary>
/// One prize record shown with a game, listed in ProbabilityGameRecords, which also starts empty.
/// RelateId is nullable here, unlike in PrizesDto, so a record tied to no related item carries
/// null.
/// </summary>
public class PrizeRecordsDto
{
    /// <summary>
    /// 获取奖品用户ID
    /// </summary>
    public Guid UserId { get; set; }
    
    /// <summary>
    /// 获取奖品用户手机号
    /// </summary>
    public string UserMobile { get; set; }
    
    /// <summary>
    /// 概率游戏奖品唯一标识符
    /// </summary>
    public Guid PrizeId { get; set; }

    /// <summary>
    /// 概率游戏奖品名称
    /// </summary>
    public string PrizeName { get; set; }

    /// <summary>
    /// 概率游戏奖品积分数量
    /// </summary>
    public int RewardPointCount { get; set; }
    
    /// <summary>
    /// 奖品相关ID
    /// </summary>
    public Guid? RelateId { get; set; }

    /// <summary>
    /// 奖品关联名称
    /// </summary>
    public string RelatedName { get; set; }
}
