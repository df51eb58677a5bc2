using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// One distribution level as shown to a user, held in EquityCardUserLevelDetailInfoDto's list. Only
/// the name, synopsis, icon and image fields carry length limits; CardBackGroundColor and the count
/// and money fields have no checks here.
/// </summary>
public class EquityCardUserLevelDetailDto
{
    /// <summary>
    /// 分销权益Id
    /// </summary>
    public Guid DistributionLevelId { get; set; }

    /// <summary>
    /// 分销权益名称
    /// </summary>
    [MaxLength(200)]
    public string DistributionLevelName { get; set; }

    /// <summary>
    /// 分销权益简介
    /// </summary>
    [MaxLength(200)]
    public string DistributionLevelSynopsis { get; set; }

    /// <summary>
    /// 图标
    /// </summary>
    [MaxLength(500)]
    public string ICO { get; set; }

    /// <summary>
    /// 权益卡背景颜色
    /// </summary>
    public string CardBackGroundColor { get; set; }

    /// <summary>
    /// 权益卡背景图片
    /// </summary>
    [MaxLength(500)]
    public string CardBackGroundImage { get; set; }
    
    /// <summary>
    /// 是否需要升级
    /// </summary>
    public bool IsUpGrade { get; set; }
    
    /// <summary>
    /// 已完成邀请人数
    /// </summary>
    public int InvitedCount { get; set; }

    /// <summary>
    /// 是否随机升级
    /// </summary>
    public bool IsRandom { get; set; }
    
    /// <summary>
    /// 补差价金额
    /// </summary>
    public decimal Money { get; set; }
    
    /// <summary>
    /// 门槛升级截止还要多少人
    /// </summary>
    public int NeedCount { get; set; }
    
    /// <summary>
    /// 门槛升级周期达标当月还要多少人
    /// </summary>
    public int NeedThisCount { get; set; }
}
