using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 宝付开户申请流水（企业），Id 即开户申请流水表Id
/// </summary>
public class BfAccount : Entity<Guid>
{
    /// <summary>会员编号（不能重复）</summary>
    public string MemberId { get; set; } = null!;

    /// <summary>终端号</summary>
    public string TerminalId { get; set; } = null!;

    /// <summary>账户体系</summary>
    public int AccType { get; set; }

    /// <summary>宝付账户号（商编）</summary>
    public string? ContractNo { get; set; }

    /// <summary>宝付开户申请号（开户回调以此识别）</summary>
    public string? TransSerialNo { get; set; }

    /// <summary>登录号</summary>
    public string LoginNo { get; set; } = null!;

    /// <summary>邮箱</summary>
    public string Email { get; set; } = null!;

    /// <summary>是否自由职业者</summary>
    public bool SelfEmployed { get; set; }

    /// <summary>客户名称</summary>
    public string CustomerName { get; set; } = null!;

    /// <summary>别名</summary>
    public string? AliasName { get; set; }

    /// <summary>证件号</summary>
    public string CertificateNo { get; set; } = null!;

    /// <summary>证件类型</summary>
    public string CertificateType { get; set; } = null!;

    /// <summary>法人姓名</summary>
    public string CorporateName { get; set; } = null!;

    /// <summary>开户状态（宝付状态：PENDING 待开户，SUCCESS 已开户）</summary>
    public string State { get; set; } = null!;

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
