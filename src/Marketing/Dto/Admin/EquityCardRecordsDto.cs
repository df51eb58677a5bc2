using Volo.Abp.Caching;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录Dto
/// </summary>
[Serializable]
[CacheName("EquityCardRecords")]
public class EquityCardRecordsDto : EntityDto<Guid>
{
    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; set; }

    /// <summary>
    /// 站点编码
    /// </summary>
    public string SiteCode { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 权益卡Id
    /// </summary>
    public Guid EquityCardId { get; set; }

    /// <summary>
    /// 权益卡名称
    /// </summary>
    public string EquityCardName { get; set; }

    /// <summary>
    /// 有效期开始时间
    /// </summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>
    /// 有效期结束时间
    /// </summary>
    public DateTime ValidityEndTime { get; set; }

    /// <summary>
    /// 配置
    /// </summary>
    public EquityCardConfigDto Config { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateDate { get; set; }

    /// <summary>
    /// 是否已经删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// 专属顾问
    /// </summary>
    public string ConsultantName { get; set; }

    /// <summary>
    /// 邀请人
    /// </summary>
    public string Inviter { get; set; }

    /// <summary>
    /// UnionId
    /// </summary>
    public string UnionId { get; set; }
}
