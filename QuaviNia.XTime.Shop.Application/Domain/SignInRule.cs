using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 签到规则：连续签到满天数（循环时每满天数）发放奖品
/// </summary>
public class SignInRule : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>签到名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>签到简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>签到天数</summary>
    public int Days { get; set; }

    /// <summary>排序(数字越小越靠前)</summary>
    public int Sort { get; set; }

    /// <summary>是否循环</summary>
    public bool IsLoop { get; set; }

    /// <summary>签到奖品配置（JSON：{"signInPrizes":[{"prize":1,"count":5}]}）</summary>
    public string PrizeConfig { get; set; } = null!;
}
