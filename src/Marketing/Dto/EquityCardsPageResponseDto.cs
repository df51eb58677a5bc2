using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡分页返回实体
/// </summary>
[Serializable]
public class EquityCardsPageResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    public string Code { get; set; }    

    /// <summary>
    /// 启用/禁用
    /// </summary>
    public Status Status { get; set; }

    /// <summary>
    /// 库存(无限制-1)
    /// </summary>
    public int Stock { get; set; }
    
    /// <summary>
    /// 获得方式:免费,付费
    /// </summary>
    public EquityCardGetType EquityCardGetType { get; set; }
    
    /// <summary>
    /// 价格
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 总消费次数
    /// </summary>
    public int TotalPayCount { get; set; }

    /// <summary>
    /// 总消费金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// 总送积分数
    /// </summary>
    public int TotalPoints { get; set; }

    /// <summary>
    /// 配置[JSON结构]
    /// </summary>
    public EquityCardConfigDto Config { get; set; }

    /// <summary>
    /// 有效期类型(时间/无限期)
    /// </summary>
    public ValidityType ValidityType { get; set; }

    /// <summary>
    /// 时间单位(周1次,月1次,年1次)
    /// </summary>
    public TimeUnit TimeUnit { get; set; }

    /// <summary>
    /// 有效期数
    /// </summary>
    public int ValidityCount { get; set; }

    /// <summary>
    /// 有效期时间
    /// </summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>
    /// 有效期时间
    /// </summary>
    public DateTime ValidityEndTime { get; set; }
    
    /// <summary>
    /// 限制最大可领取次数
    /// </summary>
    public int LimitCount { get; set; }
    
    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }
    
    /// <summary>
    /// 权益卡背景图片
    /// </summary>
    public string BackGroundImage { get; set; }
    
    /// <summary>
    /// 权益卡背景背景
    /// </summary>
    public string BackGroundColor { get; set; }
    
    /// <summary>
    /// 权益卡背景类型
    /// </summary>
    public BackGroundType BackGroundType { get; set; }
    
    /// <summary>
    /// 跳转链接
    /// </summary>
    public string TargetUrl { get; set; }

    /// <summary>
    /// 是否是分销权益
    /// </summary>
    public bool IsDistribution { get; set; }
    
    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }
    
    /// <summary>
    /// 角标
    /// </summary>
    public string ICO { get; set; }
    
    #region 权益卡绑定

    /// <summary>
    /// 分销权益ID列表
    /// </summary>
    public List<Guid> EquityIds { get; set; }

    #endregion
}
