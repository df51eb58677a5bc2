using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 用户分销统计实体类
/// </summary>
public class EquityCardUserStatisticsInfoDto
{
    /// <summary>
    /// 权益卡用户ID
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 权益卡ID
    /// </summary>
    public Guid EquityCardId { get; set; }

    /// <summary>
    /// 累计邀请人数
    /// </summary>
    public int TotalInvitedCount { get; set; }

    /// <summary>
    /// 累计直接邀请佣金
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalDirectInvitedCommission { get; set; }

    /// <summary>
    /// 累计间接邀请佣金(无限定层级)
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalIndirectInvitedCommission { get; set; }

    /// <summary>
    /// 累计邀请奖励
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalInvitedBonus { get; set; }

    /// <summary>
    /// 累计升级分润
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalLevelBonus { get; set; }

    /// <summary>
    /// 累计收入
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalIncome { get; set; }
}
