using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Common.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡Dto
/// </summary>
[Serializable]
public class EquityCardsDto : EntityDto<Guid>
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
    /// 站点名称
    /// </summary>
    public string SiteName { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 代码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string? Synopsis { get; set; }

    /// <summary>
    /// 卡片背景色
    /// </summary>
    public string BackGroundColor { get; set; }

    /// <summary>
    /// 卡片背景图
    /// </summary>
    public string BackGroundImage { get; set; }

    /// <summary>
    /// 有效类型
    /// </summary>
    public ValidityType ValidityType { get; set; }
    
    /// <summary>
    /// 时间单位
    /// </summary>
    public TimeUnit TimeUnit { get; set; }

    /// <summary>
    /// 有效时长
    /// </summary>
    public int ValidityCount { get; set; }

    /// <summary>
    /// 有效期开始时间
    /// </summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>
    /// 有效期结束时间
    /// </summary>
    public DateTime ValidityEndTime { get; set; }

    /// <summary>
    /// 服务手机号
    /// </summary>
    public string ServiceMobile { get; set; }
    
    /// <summary>
    /// 配置
    /// </summary>
    public EquityCardConfigDto Config { get; set; }
    
    /// <summary>
    /// 是否允许转赠
    /// </summary>
    public bool IsCanShared { get; set; } = false;
    
    /// <summary>
    /// 协议
    /// </summary>
    public string Agreement { get; set; }
    
    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }
    
    /// <summary>
    /// 库存
    /// </summary>
    public int Stock { get; set; }
    
    /// <summary>
    /// 领取方式
    /// </summary>
    public EquityCardGetType GetType { get; set; }
    
    /// <summary>
    /// 价格
    /// </summary>
    public decimal Price { get; set; }
    
    /// <summary>
    /// 总兑换数量
    /// </summary>
    public int TotalPayCount { get; set; }
    
    /// <summary>
    /// 总兑换金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }
    
    /// <summary>
    /// 需要积分数量
    /// </summary>
    public int TotalPoints { get; set; }
    
    /// <summary>
    /// 限购数量
    /// </summary>
    public int LimitCount { get; set; }
    
    /// <summary>
    /// 卡片背景类型
    /// </summary>
    public BackGroundType BackGroundType { get; set; }
    
    /// <summary>
    /// 点击跳转链接
    /// </summary>
    public string? TargetUrl { get; set; }
    
    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }

    /// <summary>
    /// 是否是分销卡
    /// </summary>
    public bool IsDistribution { get; set; } = false;

    /// <summary>
    /// 权益ID列表
    /// </summary>
    public List<Guid> EquityIds { get; set; }
}
