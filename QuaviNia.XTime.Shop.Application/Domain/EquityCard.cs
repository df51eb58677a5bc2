using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡（由站点下的权益组成，会员领取、购买或兑换后得到一条权益卡记录）
/// </summary>
public class EquityCard : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>代码</summary>
    public string Code { get; set; } = null!;

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>卡片背景色</summary>
    public string? BackGroundColor { get; set; }

    /// <summary>卡片背景图</summary>
    public string? BackGroundImage { get; set; }

    /// <summary>卡片背景类型</summary>
    public BackGroundType BackGroundType { get; set; }

    /// <summary>有效类型</summary>
    public ValidityType ValidityType { get; set; }

    /// <summary>时间单位</summary>
    public TimeUnit TimeUnit { get; set; }

    /// <summary>有效时长</summary>
    public int ValidityCount { get; set; }

    /// <summary>有效期开始时间</summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>有效期结束时间</summary>
    public DateTime ValidityEndTime { get; set; }

    /// <summary>服务手机号</summary>
    public string? ServiceMobile { get; set; }

    /// <summary>配置（EquityCardConfigDto 的 JSON）</summary>
    public string? Config { get; set; }

    /// <summary>是否允许转赠</summary>
    public bool IsCanShared { get; set; }

    /// <summary>协议</summary>
    public string? Agreement { get; set; }

    /// <summary>状态</summary>
    public Status Status { get; set; }

    /// <summary>库存</summary>
    public int Stock { get; set; }

    /// <summary>领取方式</summary>
    public EquityCardGetType EquityCardGetType { get; set; }

    /// <summary>价格</summary>
    public decimal Price { get; set; }

    /// <summary>限购数量</summary>
    public int LimitCount { get; set; }

    /// <summary>总兑换数量</summary>
    public int TotalPayCount { get; set; }

    /// <summary>总兑换金额</summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>需要积分数量</summary>
    public int TotalPoints { get; set; }

    /// <summary>点击跳转链接</summary>
    public string? TargetUrl { get; set; }

    /// <summary>排序</summary>
    public int Sort { get; set; }

    /// <summary>权益卡图片（角标）</summary>
    public string? ICO { get; set; }

    /// <summary>是否是分销卡</summary>
    public bool IsDistribution { get; set; }

    /// <summary>包含的权益（Equity 的 Id）</summary>
    public List<Guid> EquityIds { get; set; } = [];

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>
    /// 从 start 起领到此卡时的有效期：固定时间取卡上的起止，时长按单位推算，无限期到 DateTime.MaxValue
    /// </summary>
    public (DateTime Start, DateTime End) Validity(DateTime start) => ValidityType switch
    {
        ValidityType.FixedTime => (ValidityStartTime, ValidityEndTime),
        ValidityType.Unlimited => (start, DateTime.MaxValue),
        _ => (start, TimeUnit switch
        {
            TimeUnit.Day => start.AddDays(ValidityCount),
            TimeUnit.Month => start.AddMonths(ValidityCount),
            _ => start.AddYears(ValidityCount)
        })
    };
}
