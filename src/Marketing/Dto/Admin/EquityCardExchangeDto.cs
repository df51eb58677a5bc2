using Volo.Abp.Caching;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡兑换Dto
/// </summary>
[CacheName("EquityCardExchange")]
public class EquityCardExchangeDto
{
    /// <summary>
    /// Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 兑换码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 手机号
    /// </summary>
    public string Mobile { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid? UserId { get; set; }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }
    
    /// <summary>
    /// 分组Id
    /// </summary>
    public Guid? GroupId { get; set; }

    /// <summary>
    /// 权益卡Id
    /// </summary>
    public Guid EquityCardId { get; set; }

    /// <summary>
    /// 权益卡名称
    /// </summary>
    public string EquityCardName { get; set; }

    /// <summary>
    /// 邀请人
    /// </summary>
    public Guid? InviterId { get; set; }

    /// <summary>
    /// 邀请人名称
    /// </summary>
    public string InviterName { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public EquityCardExchangeStatus Status { get; set; }
    
    /// <summary>
    /// 购卡日期
    /// </summary>
    public DateTime? BuyDate { get; set; }
    
    /// <summary>
    /// 支付金额
    /// </summary>
    public decimal PayAmount { get; set; } = decimal.Zero;
}
