using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Common.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡创建请求Dto
/// </summary>
[Serializable]
public class EquityCardsCreateRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50, ErrorMessage = ValidationMessage.MaxLength)]
    [MinLength(3, ErrorMessage = ValidationMessage.MinLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string SiteCode { get; set; }
    
    /// <summary>
    /// 名称
    /// </summary>
    [MaxLength(200, ErrorMessage = ValidationMessage.MaxLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string Name { get; set; }

    /// <summary>
    /// 代码
    /// </summary>
    [MaxLength(50, ErrorMessage = ValidationMessage.MaxLength)]
    [MinLength(3, ErrorMessage = ValidationMessage.MinLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string Code { get; set; }
    
    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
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
    /// 卡片背景类型
    /// </summary>
    public BackGroundType BackGroundType { get; set; }
    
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
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int ValidityCount { get; set; } = 0;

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
    /// 配置Json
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
    [EnumDataType(typeof(Status), ErrorMessage = ValidationMessage.UnknownFieldType)]
    public Status Status { get; set; }
    
    /// <summary>
    /// 库存
    /// </summary>
    [Range(-1, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int Stock { get; set; } = 0;

    /// <summary>
    /// 领取方式
    /// </summary>
    public EquityCardGetType GetType { get; set; }
    
    /// <summary>
    /// 价格
    /// </summary>
    [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public decimal Price { get; set; } = decimal.Zero;
    
    /// <summary>
    /// 限购数量
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int LimitCount { get; set; } = 0;
    
    /// <summary>
    /// 总兑换数量
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int TotalPayCount { get; set; } = 0;
    
    /// <summary>
    /// 总兑换金额
    /// </summary>
    [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public decimal TotalPayMoney { get; set; } = decimal.Zero;
    
    /// <summary>
    /// 需要积分数量
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int TotalPoints { get; set; } = 0;
    
    /// <summary>
    /// 点击跳转链接
    /// </summary>
    public string? TargetUrl { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int Sort { get; set; } = 0;
    
    /// <summary>
    /// 权益卡图片
    /// </summary>
    public string Ico { get; set; }

    /// <summary>
    /// 是否是分销卡
    /// </summary>
    public bool IsDistribution { get; set; } = false; 

    /// <summary>
    /// 权益ID列表
    /// </summary>
    public List<Guid> EquityIds { get; set; } = [];
}
