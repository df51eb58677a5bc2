/*
 * Handles admin-side distribution work. Both rollback overloads pass order-line IDs to the
 * context's RollBackCommissionsAsync extension: one takes a batch of lines scoped to a site, the
 * other a single line with no site. The page query builds on the shared CommissionViews
 * projection, filtered by date range and status.
 */
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 商品分销后台：订单退款回退佣金（按商品行），与佣金记录分页
/// </summary>
public class ShopDistributionAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopDistributionAdminAppService
{
    public async Task ShopDistributionCommissionRollBackAsync(List<ShopOrderGoodsDto> shopOrderGoodsDtoList, string siteCode) =>
        await dbContext.RollBackCommissionsAsync(shopOrderGoodsDtoList.Select(g => g.Id), siteCode);

    public async Task ShopDistributionCommissionRollBackAsync(Guid shopOrderGoodsId) => await dbContext.RollBackCommissionsAsync([shopOrderGoodsId]);

    public async Task<ResponseData<PagedResultDto<ShopDistributionCommissionPageResponseDto>>> GetShopDistributionCommissionPageAsync(ShopDistributionCommissionPageRequestDto input)
    {
        var query = dbContext.CommissionViews(input.StartDate, input.EndDate, input.Status);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            // The keyword is matched as a substring against the distributor name, order number and
            // goods name, and a match on any one of them keeps the row.
            query = query.Where(v => v.DistributorName!.Contains(input.Keyword) || v.C.OrderNo.Contains(input.Keyword) || v.C.GoodsName.Contains(input.Keyword));
        }

        // Rows are sorted newest first by the commission row's creation time, while the CreateTime
        // shown to the admin is the order time copied onto the row.
        return await query.OrderByDescending(v => v.C.CreationTime)
            .Select(v => new ShopDistributionCommissionPageResponseDto
            {
                DistributionName = v.DistributorName!, OrderNo = v.C.OrderNo, GoodsName = v.C.GoodsName, SkuName = v.C.SkuName!, SkuTitle = v.C.SkuTitle!,
                GoodsCount = v.C.GoodsCount, PayAmount = v.C.PayAmount, RefundAmount = v.C.RefundAmount, Percent = (float)v.C.Percent, Commission = v.C.Commission,
                CreateTime = v.C.OrderTime, Status = v.C.Status
            })
            .PagedAsync(input);
    }
}
