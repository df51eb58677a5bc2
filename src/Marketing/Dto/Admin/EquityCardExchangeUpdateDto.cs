using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡兑换更新Dto
/// </summary>
public class EquityCardExchangeUpdateDto
{
    /// <summary>
    /// 会员名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 手机号码
    /// </summary>
    [RegularExpression("^1[3456789]\\d{9}$", ErrorMessage = ValidationMessage.FieldNotMatch)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string Mobile { get; set; }

    /// <summary>
    /// 权益卡号
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public Guid? EquityCardId { get; set; }

    /// <summary>
    /// 推荐人
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public Guid? InviterId { get; set; }
    
    /// <summary>
    /// 购卡日期
    /// </summary>
    public DateTime? BuyDate { get; set; }
    
    /// <summary>
    /// 支付金额
    /// </summary>
    public decimal PayAmount { get; set; }
}
