using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡修改实体类
/// </summary>
[Serializable]
public class EquityCardsUpdateRequestDto
{
    /// <summary>
    /// 名称
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Name { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string Code { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; set; }
    
    /// <summary>
    /// 权益卡背景背景
    /// </summary>
    public string BackGroundColor { get; set; }
    
    /// <summary>
    /// 权益卡背景图片
    /// </summary>
    public string BackGroundImage { get; set; }
    
    /// <summary>
    /// 权益卡背景类型
    /// </summary>
    public BackGroundType BackGroundType { get; set; }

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
    /// 客服电话
    /// </summary>
    public string ServiceMobile { get; set; }

    /// <summary>
    /// 配置[JSON结构]
    /// </summary>
    public EquityCardConfigDto Config { get; set; }
    
    /// <summary>
    /// 是否允许分享
    /// </summary>
    public bool IsCanShared { get; set; }
    
    /// <summary>
    /// 协议
    /// </summary>
    public string Agreement { get; set; }

    /// <summary>
    /// 启用/禁用
    /// </summary>
    [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
    public Status Status { get; set; }
    
    /// <summary>
    /// 库存(无限制-1)
    /// </summary>
    public int Stock { get; set; }
    
    /// <summary>
    /// 获得方式:免费,付费
    /// </summary>
    public EquityCardGetType GetType { get; set; }
    
    /// <summary>
    /// 价格
    /// </summary>
    public decimal Price { get; set; }
    
    /// <summary>
    /// 限制最大可领取次数
    /// </summary>
    public int LimitCount { get; set; }
    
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
    /// 跳转链接
    /// </summary>
    public string TargetUrl { get; set; }

    /// <summary>
    /// 角标
    /// </summary>
    public string ICO { get; set; }

    #region 权益卡绑定

    /// <summary>
    /// 分销权益ID列表
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public List<Guid> EquityIds { get; set; }

    #endregion
}
