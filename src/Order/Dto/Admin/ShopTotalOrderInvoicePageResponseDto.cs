using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 分页查询发票返回Dto
/// </summary>
public class ShopTotalOrderInvoicePageResponseDto
{
    /// <summary>
    /// 发票Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>
    /// 总订单编号
    /// </summary>
    public string TotalNo { get; set; }

    /// <summary>
    /// 总订单实付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// 发票金额
    /// </summary>
    public decimal InvoiceAmount { get; set; }

    /// <summary>
    /// 发票状态
    /// </summary>
    public InvoiceStatus InvoiceStatus { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }
}
