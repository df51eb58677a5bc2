namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录导出Dto
/// </summary>
public class EquityCardRecordsExportFormDto
{
    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 权益卡名称
    /// </summary>
    public string EquityCardName { get; set; }

    /// <summary>
    /// 有效期
    /// </summary>
    public string ValidiTimeStr { get; set; }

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
    /// 姓名
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 权益卡号
    /// </summary>
    public string cardNum { get; set; }

    /// <summary>
    /// 联系方式
    /// </summary>
    public string mobile { get; set; }
}
