using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡兑换：后台为某手机号登记的一张权益卡及其兑换码，会员凭手机号与兑换码兑换
/// </summary>
[Index(nameof(Code), IsUnique = true)]
public class EquityCardExchange : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>兑换码（唯一）</summary>
    public string Code { get; set; } = null!;

    /// <summary>手机号</summary>
    public string Mobile { get; set; } = null!;

    /// <summary>会员名称</summary>
    public string? UserName { get; set; }

    /// <summary>兑换的用户Id</summary>
    public Guid? UserId { get; set; }

    /// <summary>权益卡Id</summary>
    public Guid EquityCardId { get; set; }

    /// <summary>推荐人</summary>
    public Guid? InviterId { get; set; }

    /// <summary>状态</summary>
    public EquityCardExchangeStatus Status { get; set; }

    /// <summary>购卡日期</summary>
    public DateTime? BuyDate { get; set; }

    /// <summary>支付金额</summary>
    public decimal PayAmount { get; set; }

    /// <summary>兑换所得权益卡的有效期开始时间</summary>
    public DateTime? ValidStartTime { get; set; }

    /// <summary>兑换所得权益卡的有效期结束时间</summary>
    public DateTime? ValidEndTime { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
