using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 用户签到记录：一天一条
/// </summary>
public class UserSignIn : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>用户id</summary>
    public Guid UserId { get; set; }

    /// <summary>签到日期</summary>
    public DateTime SignDate { get; set; }

    /// <summary>是否补签</summary>
    public bool IsSupplement { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
