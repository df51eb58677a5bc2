namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销统计页面响应Dto
/// </summary>
public class EquityCardDistributionStatisticPageResponseDto
{
    /// <summary>
    /// 日期
    /// </summary>
    public DateTime Date { get; set; }

    /// <summary>
    /// 分销员名称(推荐人名称)
    /// </summary>
    public string DistributionUserName { get; set; }

    /// <summary>
    /// 分销员手机号(推荐手机号)
    /// </summary>
    public string DistributionUserPhoneNum { get; set; }
    
    /// <summary>
    /// 购卡人名称
    /// </summary>
    public string BuyCardUserName { get; set; }
    
    /// <summary>
    /// 购卡人号码
    /// </summary>
    public string BuyCardUserPhoneNum { get; set; }

    /// <summary>
    /// 获得权益卡提成
    /// </summary>
    public decimal Commission { get; set; }

    /// <summary>
    /// 邀请奖励
    /// </summary>
    public decimal InvitedBonus { get; set; }

    /// <summary>
    /// 升级奖励
    /// </summary>
    public decimal LevelBonus { get; set; }
    
    /// <summary>
    /// 分组名称
    /// </summary>
    public string GroupName { get; set; }
}
