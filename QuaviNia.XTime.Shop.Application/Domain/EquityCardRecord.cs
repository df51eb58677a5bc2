using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡记录：会员持有的一张权益卡（兑换码兑换或购买得到）
/// </summary>
public class EquityCardRecord : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>权益拥有者 Id</summary>
    public Guid UserId { get; set; }

    /// <summary>权益拥有者 name</summary>
    public string? UserName { get; set; }

    /// <summary>权益卡Id</summary>
    public Guid EquityCardId { get; set; }

    /// <summary>权益卡名称</summary>
    public string EquityCardName { get; set; } = null!;

    /// <summary>有效期开始时间</summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>有效期结束时间</summary>
    public DateTime ValidityEndTime { get; set; }

    /// <summary>配置（发放时权益卡配置的 JSON）</summary>
    public string? Config { get; set; }

    /// <summary>备注</summary>
    public string? Remark { get; set; }

    /// <summary>权益关联产生的订单</summary>
    public string? OrderNo { get; set; }

    /// <summary>支付金额</summary>
    public decimal? Money { get; set; }

    /// <summary>支付状态</summary>
    public PaymentStatus PayStatus { get; set; }

    /// <summary>宝付交易号</summary>
    public string? TradeNo { get; set; }

    /// <summary>支付时间</summary>
    public DateTime? PayTime { get; set; }

    /// <summary>邀请人（下单时的直属上级）用户Id</summary>
    public Guid? InviterId { get; set; }

    /// <summary>发放时间</summary>
    public DateTime CreateDate { get; set; }

    /// <summary>是否已删除</summary>
    public bool IsDeleted { get; set; }
}
