/*
 * Queries one waybill through the logistics client and turns the JSON answer into a Logistic
 * trace. It also traces every waybill of a signed-in user's total order and pages the logistics
 * companies of a site. The WaybillsAsync extension drives the per-waybill loop and calls back
 * through IShopOrderLogisticAppService, so the admin service, which delegates to this one, reuses
 * the same query and parsing. Methods that depend on the current user answer 401 when no user is
 * signed in.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.Logistics;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto.Logistic;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 订单物流（商城端）：向物流查询服务查运单并解析、总订单下全部子订单的运单轨迹、物流公司分页、售后单的运单轨迹
/// </summary>
public class ShopOrderLogisticAppService(ShopDbContext dbContext, LogisticsClient client) : ApplicationService, IShopOrderLogisticAppService
{
    public async Task<ResponseData<GetLogisticResponseDto>> GetShopOrderLogistic(GetLogisticRequestDto input)
    {
        // The courier code is lowercased so that "SF" and "sf" both hit the mobile rule. A null
        // type stays null and is passed on as null.
        var type = input.Type?.ToLowerInvariant();
        // Only these two courier codes need the receiver's mobile. For them, a blank mobile fails
        // before any remote call. Other couriers never receive the mobile, even when one is
        // supplied.
        var needsMobile = type is "sf" or "zto";
        if (needsMobile && string.IsNullOrWhiteSpace(input.Mobile)) return ResponseData<GetLogisticResponseDto>.Fail("顺丰和中通快递需填写手机号");
        var json = await client.QueryAsync(input.Number, type, needsMobile ? input.Mobile : null);
        // Success wraps the deserialized answer even when the remote query reported failure.
        // AnalysisLogistic is what checks the answer's success flag and whether it holds a
        // waybill.
        return ResponseData<GetLogisticResponseDto>.Success(JsonSerializer.Deserialize<GetLogisticResponseDto>(json)!);
    }

    public async Task<ResponseData<List<GetShopOrderLogisticResponseDto>>> GetTotalOrderLogisticAsync(Guid id)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<List<GetShopOrderLogisticResponseDto>>.Fail("请先登录", 401);
        // The signed-in user's id goes into the lookup together with the order id. A null result
        // gives 404; otherwise the waybills of each sub-order are traced.
        var total = await dbContext.FindTotalOrderAsync(id, userId);
        return total == null ? ResponseData<List<GetShopOrderLogisticResponseDto>>.Fail(ShopOrderExtensions.OrderNotFound, 404)
            : ResponseData<List<GetShopOrderLogisticResponseDto>>.Success(await this.WaybillsAsync(dbContext, total.Orders));
    }

    /// <summary>
    /// 取物流查询答复的第一条运单；查询未成功或没有运单时为 null
    /// </summary>
    public Logistic AnalysisLogistic(GetLogisticResponseDto logisticInfo) => logisticInfo is not { success: true, data.info: [var i, ..] } ? null! : new Logistic
    {
        CpCode = i.cpCode, MailNo = i.mailNo, CpMobile = i.cpMobile, LogisticsCompanyName = i.logisticsCompanyName, CpUrl = i.cpUrl, TakeTime = i.takeTime,
        LogisticsStatusDesc = i.logisticsStatusDesc, LogisticsStatus = i.logisticsStatus,
        LogisticsTraceInfo = (i.logisticsTraceDetailList ?? []).Select(t => new LogisticsTraceInfo
        {
            Time = DateTimeOffset.FromUnixTimeMilliseconds(t.time).LocalDateTime, Desc = t.desc
        }).ToList()
    };

    /// <summary>
    /// 自己的售后单某条处理记录上的运单（退货或换货）轨迹
    /// </summary>
    public async Task<ResponseData<GetShopOrderLogisticResponseDto>> GetAfterSaleOrderLogisticAsync(GetAfterSaleOrderLogisticRequestDto input) =>
        CurrentUser.Id is { } userId ? await this.AfterSaleWaybillAsync(dbContext, input, userId) : ResponseData<GetShopOrderLogisticResponseDto>.Fail("请先登录", 401);

    public async Task<ResponseData<PagedResultDto<GetLogisticsPageResponseDto>>> GetLogisticsPageAsync(GetLogisticsPageRequestDto input)
    {
        var query = dbContext.ShopLogisticsCompanies.Where(c => c.SiteCode == input.SiteCode);
        // Companies are limited to the request's site. A non-blank keyword matches a substring of
        // either the name or the code.
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(c => c.Name.Contains(input.Keyword) || c.Code.Contains(input.Keyword));
        // Name breaks ties between equal Sort values, so rows with distinct names keep a fixed
        // order from page to page.
        return await query.OrderBy(c => c.Sort).ThenBy(c => c.Name)
            .Select(c => new GetLogisticsPageResponseDto { Id = c.Id, Name = c.Name, Code = c.Code, Snopisys = c.Snopisys, Sort = c.Sort }).PagedAsync(input);
    }
}

/// <summary>
/// 子订单运单的轨迹，商城端与后台共用
/// </summary>
public static class ShopOrderLogisticExtensions
{
    /// <summary>
    /// 逐个运单查询并解析轨迹：快递公司编码取自运单的物流公司，另附总订单的收货人手机号（仅顺丰、中通发给查询服务）
    /// </summary>
    public static async Task<List<GetShopOrderLogisticResponseDto>> WaybillsAsync(this IShopOrderLogisticAppService logistic, ShopDbContext dbContext, IEnumerable<ShopOrder> orders)
    {
        // Flattens each order's waybills oldest first and pairs each one with its total order's
        // receiver mobile. The Logistics and TotalOrder navigations are read from the objects
        // passed in, not queried here.
        var waybills = orders.SelectMany(o => o.Logistics.OrderBy(l => l.CreationTime).Select(l => (Waybill: l, o.TotalOrder.ReceiveMobile))).ToList();
        var ids = waybills.Select(w => w.Waybill.LogisticsId).ToList();
        // Fetches every referenced company in one query rather than one query per waybill.
        var companies = await dbContext.ShopLogisticsCompanies.Where(c => ids.Contains(c.Id)).ToDictionaryAsync(c => c.Id);
        var list = new List<GetShopOrderLogisticResponseDto>();
        foreach (var (waybill, mobile) in waybills)
        {
            // When no company matches, company is null and the query goes out with a null Type.
            var company = companies.GetValueOrDefault(waybill.LogisticsId ?? Guid.Empty);
            // Waybills are queried one at a time through the interface, so each one is a separate
            // remote call.
            var answer = await logistic.GetShopOrderLogistic(new GetLogisticRequestDto { Number = waybill.LogisticsNo, Type = company?.Code, Mobile = mobile });
            // A response without data, such as the failed mobile check, leaves the trace null.
            var trace = answer.Data == null ? null : logistic.AnalysisLogistic(answer.Data);
            // The company name from the shop's own table is used only when the remote answer gave
            // none.
            if (trace != null) trace.LogisticsCompanyName ??= company?.Name!;
            // Every waybill gets an entry even when its trace is null, so the list is as long as
            // the waybill list.
            list.Add(new GetShopOrderLogisticResponseDto { LogisticsNo = waybill.LogisticsNo, Logistic = trace! });
        }

        return list;
    }
}
