using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 用户分销统计分页响应实体类
/// </summary>
public class EquityCardUserStatisticsInfoPageResponseDto
{
    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 用户名
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 用户头像
    /// </summary>
    public string Avatar { get; set; }
    
    /// <summary>
    /// 权益卡ID
    /// </summary>
    public Guid EquityCardId { get; set; }

    /// <summary>
    /// 累计邀请人数
    /// </summary>
    public int TotalInvitedCount { get; set; }

    /// <summary>
    /// 累计收入
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalIncome { get; set; }
}
