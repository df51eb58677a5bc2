namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录页面响应Dto
/// </summary>
[Serializable]
public class EquityCardRecordsPageResponseDto : EntityDto<Guid>
{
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
    /// Validity period as display text, kept alongside ValidityStartTime and ValidityEndTime;
    /// EquityCardRecordsExportFormDto has a property with this same name.
    /// </summary>
    public string ValidiTimeStr { get; set; }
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
    /// 邀请人
    /// </summary>
    public string InviterName { get; set; }
    
    /// <summary>
    /// Union Id
    /// </summary>
    public string UnionId { get; set; }
    
    /// <summary>
    /// 微信昵称
    /// </summary>
    public string WeChatNickName { get; set; }
    
    /// <summary>
    /// 专属顾问
    /// </summary>
    public string ConsultantName { get; set; }
    
    /// <summary>
    /// 手机号
    /// </summary>
    public string Mobile { get; set; }
    
    /// <summary>
    /// 订单编号
    /// </summary>
    public string OrderNo { get; set; }

    /// <summary>
    /// 支付金额
    /// </summary>
    public decimal? Money { get; set; }
    
    /// <summary>
    /// 订单状态
    /// </summary>
    public string StatusName { get; set; }

    /// <summary>
    /// Separate from InviterName above. Inviter matches the property name on EquityCardRecordsDto,
    /// while InviterName matches EquityCardRecordsExportFormDto.
    /// </summary>
    public string Inviter { get; set; }
}
