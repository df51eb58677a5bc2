namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡推广员分组映射Dto
/// </summary>
public class EquityCardDistributionUserGroupsDto : EntityDto<Guid>
{
    /// <summary>
    /// 租户Id
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; set; }

    /// <summary>
    /// 站点编码
    /// </summary>
    public string SiteCode { get; set; }

    /// <summary>
    /// 推广员Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 分组Id
    /// </summary>
    public Guid GroupId { get; set; }
    
    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateDate { get; set; }
}
