/*
 * Lists, shows and updates the invoice requests stored in TotalOrderInvoices for the admin side,
 * each joined to its total order. Invoices() builds the shared inner join of invoice and total
 * order into Row. The page and detail methods filter that join, look up owners' names with
 * UserNamesAsync and map each Row through ToDto. The page method then copies that result into its
 * own page DTO. The status method works on the invoice entity alone, without the join, and saves
 * at once.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Enum.Invoice;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.User;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 总订单发票（后台）：用户模块写下的发票申请（TotalOrderInvoices）连同其总订单的分页、详情与状态修改
/// </summary>
public class ShopTotalOrderInvoicesAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopTotalOrderInvoicesAdminAppService
{
    /// <summary>
    /// Failure message for the detail and status lookups, always sent with code 404.
    /// </summary>
    private const string NotFound = "发票不存在";

    /// <summary>
    /// Site and channel are always required; status, keyword and time bounds each narrow the query
    /// only when given. The result is sorted newest first before paging, so the page order follows
    /// invoice CreateTime.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<ShopTotalOrderInvoicePageResponseDto>>> ShopTotalOrderInvoicePageAsync(ShopTotalOrderInvoicePageRequestDto input)
    {
        // An invoice whose total order row is missing never appears here, because Invoices() is an
        // inner join.
        var query = Invoices().Where(x => x.Total.SiteCode == input.SiteCode && x.Total.ChannelCode == input.ChannelCode);
        if (input.InvoiceStatus != null) query = query.Where(x => x.Invoice.InvoiceStatus == input.InvoiceStatus);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            // The keyword is a substring match against either the total order number or the
            // invoice title.
            query = query.Where(x => x.Total.TotalOrderNo.Contains(input.Keyword) || x.Invoice.Title.Contains(input.Keyword));
        }

        // Both time bounds are inclusive, and either may be given alone.
        if (input.StartTime != null) query = query.Where(x => x.Invoice.CreateTime >= input.StartTime);
        if (input.EndTime != null) query = query.Where(x => x.Invoice.CreateTime <= input.EndTime);
        var page = await query.OrderByDescending(x => x.Invoice.CreateTime).PageAsync(input);
        // Names are fetched only for the users on this page. A user id with no name entry leaves
        // UserName null through GetValueOrDefault in ToDto.
        var names = await dbContext.UserNamesAsync(page.Items.Select(x => x.Invoice.UserId));
        return ResponseData<PagedResultDto<ShopTotalOrderInvoicePageResponseDto>>.Success(new PagedResultDto<ShopTotalOrderInvoicePageResponseDto>(page.TotalCount,
            page.Items.Select(x => Copy<ShopTotalOrderInvoicePageResponseDto>(ToDto(x, names))).ToList()));
    }

    /// <summary>
    /// Looks the invoice up by its own Id through the same join, so an invoice whose total order is
    /// missing also answers 404.
    /// </summary>
    public async Task<ResponseData<ShopTotalOrderInvoiceResponseDto>> ShopTotalOrderInvoiceAsync(Guid id) =>
        await Invoices().FirstOrDefaultAsync(x => x.Invoice.Id == id) is { } found
            ? ResponseData<ShopTotalOrderInvoiceResponseDto>.Success(ToDto(found, await dbContext.UserNamesAsync([found.Invoice.UserId])))
            : ResponseData<ShopTotalOrderInvoiceResponseDto>.Fail(NotFound, 404);

    public async Task<ResponseData<ShopTotalOrderInvoiceStatusResponseDto>> ShopTotalOrderInvoiceStatusAsync(Guid id, ShopTotalOrderInvoiceStatusRequestDto input)
    {
        // Reads the invoice table alone; the linked total order is not checked on this path.
        var invoice = await dbContext.TotalOrderInvoices.FindAsync(id);
        if (invoice == null) return ResponseData<ShopTotalOrderInvoiceStatusResponseDto>.Fail(NotFound, 404);
        invoice.InvoiceStatus = input.InvoiceStatus;
        // InvoiceTime is stamped only on a move to Invoiced; any other status leaves an earlier
        // InvoiceTime as it was.
        if (input.InvoiceStatus == InvoiceStatus.Invoiced) invoice.InvoiceTime = DateTime.Now;
        await dbContext.SaveChangesAsync();
        return ResponseData<ShopTotalOrderInvoiceStatusResponseDto>.Success(new ShopTotalOrderInvoiceStatusResponseDto { Result = true });
    }

    /// <summary>
    /// Pair produced by the projection in Invoices(), which always sets both members.
    /// </summary>
    private class Row
    {
        public TotalOrderInvoice Invoice { get; init; } = null!;
        public Domain.ShopTotalOrder Total { get; init; } = null!;
    }

    /// <summary>
    /// Inner join of invoices to total orders on TotalOrderId. It is kept as an IQueryable so
    /// callers' filters, ordering and paging run in the database.
    /// </summary>
    private IQueryable<Row> Invoices() =>
        from i in dbContext.TotalOrderInvoices
        join t in dbContext.ShopTotalOrders on i.TotalOrderId equals t.Id
        select new Row { Invoice = i, Total = t };

    /// <summary>
    /// A null InvoiceTime becomes default(DateTime), and UserName is null when the user id is
    /// absent from names.
    /// </summary>
    private static ShopTotalOrderInvoiceResponseDto ToDto(Row x, Dictionary<Guid, string> names) => new()
    {
        Id = x.Invoice.Id, TotalOrderId = x.Total.Id, TotalNo = x.Total.TotalOrderNo, TotalPayMoney = x.Total.TotalPayMoney,
        InvoiceAmount = x.Invoice.InvoiceAmount, InvoiceStatus = x.Invoice.InvoiceStatus, InvoiceType = x.Invoice.InvoiceType,
        TaxInvoiceType = x.Invoice.TaxInvoiceType, InvoiceTitleType = x.Invoice.InvoiceTitleType, Title = x.Invoice.Title, TaxpayerNo = x.Invoice.TaxpayerNo!,
        OpeningBank = x.Invoice.OpeningBank!, BankAccount = x.Invoice.BankAccount!, CompanyAddress = x.Invoice.CompanyAddress!,
        CompanyMoblie = x.Invoice.CompanyMoblie!, Remark = x.Invoice.Remark!, Email = x.Invoice.Email!, UserId = x.Invoice.UserId, UserName = names.GetValueOrDefault(x.Invoice.UserId)!,
        InvoiceTime = x.Invoice.InvoiceTime ?? default, CreateTime = x.Invoice.CreateTime
    };
}
