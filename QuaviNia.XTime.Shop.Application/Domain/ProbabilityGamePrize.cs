using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 概率游戏的奖品：库存与中奖概率
/// </summary>
public class ProbabilityGamePrize : Entity<Guid>
{
    /// <summary>游戏id</summary>
    public Guid GameId { get; set; }

    /// <summary>排序（配置中的次序）</summary>
    public int Sort { get; set; }

    /// <summary>奖品名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>奖品类型</summary>
    public PrizeType Type { get; set; }

    /// <summary>奖品图片</summary>
    public string? Thumb { get; set; }

    /// <summary>赠送积分</summary>
    public int PointCount { get; set; }

    /// <summary>赠送现金</summary>
    public float Capital { get; set; }

    /// <summary>关联id（优惠券、商品、权益卡）</summary>
    public Guid RelateId { get; set; }

    /// <summary>关联名称</summary>
    public string? RelatedName { get; set; }

    /// <summary>库存</summary>
    public int Count { get; set; }

    /// <summary>中奖概率（百分比）</summary>
    public float Rate { get; set; }
}
