// XTime 用户模块的替身（stand-in）：收货地址簿与发票申请属于用户模块（不在本仓库），
// 商城按用户模块写下的样子从 shop.db 的表 UserAddresses、TotalOrderInvoices 读取（由 ShopDbContext 映射），
// 行由测试或 README 的 sqlite3 直接写入。
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.User;

/// <summary>
/// 用户收货地址
/// </summary>
public class UserAddress
{
    /// <summary>主键</summary>
    public Guid Id { get; set; }

    /// <summary>用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>收货人姓名</summary>
    public string UserName { get; set; } = null!;

    /// <summary>收货人联系电话</summary>
    public string Mobile { get; set; } = null!;

    /// <summary>详细地址</summary>
    public string Address { get; set; } = null!;

    /// <summary>省ID</summary>
    public int ProvinceId { get; set; }

    /// <summary>省名称</summary>
    public string? ProvinceName { get; set; }

    /// <summary>市ID</summary>
    public int CityId { get; set; }

    /// <summary>市名称</summary>
    public string? CityName { get; set; }

    /// <summary>区/县ID</summary>
    public int CountyId { get; set; }

    /// <summary>区/县名称</summary>
    public string? CountyName { get; set; }
}

/// <summary>
/// 总订单的发票申请
/// </summary>
public class TotalOrderInvoice
{
    /// <summary>主键</summary>
    public Guid Id { get; set; }

    /// <summary>总订单Id</summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>发票金额</summary>
    public decimal InvoiceAmount { get; set; }

    /// <summary>发票状态</summary>
    public InvoiceStatus InvoiceStatus { get; set; }

    /// <summary>发票类型</summary>
    public InvoiceType InvoiceType { get; set; }

    /// <summary>增值税发票类型</summary>
    public TaxInvoiceType TaxInvoiceType { get; set; }

    /// <summary>发票抬头类型</summary>
    public InvoiceTitleType InvoiceTitleType { get; set; }

    /// <summary>发票抬头</summary>
    public string Title { get; set; } = null!;

    /// <summary>纳税人识别号</summary>
    public string? TaxpayerNo { get; set; }

    /// <summary>开户银行</summary>
    public string? OpeningBank { get; set; }

    /// <summary>银行账号</summary>
    public string? BankAccount { get; set; }

    /// <summary>公司地址</summary>
    public string? CompanyAddress { get; set; }

    /// <summary>公司电话</summary>
    public string? CompanyMoblie { get; set; }

    /// <summary>备注</summary>
    public string? Remark { get; set; }

    /// <summary>邮箱地址</summary>
    public string? Email { get; set; }

    /// <summary>开票时间</summary>
    public DateTime? InvoiceTime { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreateTime { get; set; }
}
