using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 获取概率游戏奖品响应实体类
/// </summary>
public class GetProbabilityGamePrizeResponseDto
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
    /// 游戏ID
    /// </summary>
    /// <remarks>
    /// 这个属性用于标识与概率游戏奖品相关联的游戏的唯一ID。
    /// </remarks>
    public Guid GameId { get; set; }

    /// <summary>
    /// 记录ID
    /// </summary>
    /// <remarks>
    /// 这个属性用于标识与奖品相关联的记录的唯一ID。
    /// </remarks>
    public Guid RecordId { get; set; }
}
