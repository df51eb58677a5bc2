using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡领取记录分页返回实体类
/// </summary>
[Serializable]
public class EquityCardRecordsPageResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 用户名(真实名称)
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 权益ID
    /// </summary>
    public Guid EquityCardId { get; set; }

    /// <summary>
    /// 权益卡名称
    /// </summary>
    public string EquityCardName { get; set; }

    /// <summary>
    /// 权益卡开始时间
    /// </summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>
    /// 权益卡过期时间
    /// </summary>
    public DateTime ValidityEndTime { get; set; }
    
    /// <summary>
    /// 权益卡有效期(199天(2000-12-01 至 2000-05-18))
    /// </summary>
    public string ValidiTimeStr { get; set; }

    /// <summary>
    /// 配置[JSON结构]
    /// </summary>
    public EquityCardConfigDto Config { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 领取时间
    /// </summary>
    public DateTime CreateDate { get; set; }
    
    /// <summary>
    /// 邀请人名称
    /// </summary>
    public string InviterName { get; set; }
    
    /// <summary>
    /// 用户UnionID
    /// </summary>
    public string UnionId { get; set; }

    /// <summary>
    /// 用户微信昵称
    /// </summary>
    public string WeChatNickName { get; set; }

    /// <summary>
    /// 用户销售名称
    /// </summary>
    public string ConsultantName { get; set; }

    /// <summary>
    /// 用户手机号
    /// </summary>
    public string Mobile { get; set; }

    /// <summary>
    /// 订单编号
    /// </summary>
    public string OrderNo { get; set; }

    /// <summary>
    /// 钱
    /// </summary>
    public decimal? Money { get; set; }
    
    /// <summary>
    /// 状态
    /// </summary>
    public string StatusName { get; set; }
}
