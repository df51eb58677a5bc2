/*
 * Handles LinkedMall callbacks and admin lookups. The order, logistics and distribution-status
 * callbacks share SyncAsync, which loads a distribution order with its sub-orders and applies a
 * change delegate. SyncAsync saves only when the delegate returns no refusal. Every callback
 * answers through Answer, either SUCCESS or FAIL with the reason. The item-change notice updates
 * both the client's item record and the local goods and SKUs matched by LM ids. The bill, item
 * list, category and detail queries are passed to LinkedMallClient.
 */
using System.Linq.Expressions;
using System.Text.Json;
using LinkedMall;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.LinkedMall.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.LinkedMall;

/// <summary>
/// 天猫分销（LinkedMall）后台：LinkedMall 的回写（订单、物流、退款、分销状态、商品变更）更新本地的由代订单、运单、退款与商品，答 SUCCESS 或 FAIL 及原因；
/// 账单、商品列表、类目与商品详情问 LinkedMall。状态字段取枚举的名称或数值
/// </summary>
public class ShopLinkedMallAdminAppService(ShopDbContext dbContext, LinkedMallClient linkedMall) : ApplicationService, IShopLinkedMallAdminAppService
{
    /// <summary>
    /// Success is both the answer code and the value the status callback compares against. UpShelf
    /// is the one notice that puts goods on shelf.
    /// </summary>
    private const string Success = "SUCCESS", UpShelf = "ITEM_UP_SHELF";
    /// <summary>
    /// Notice types that are accepted; any other type is refused before any lookup.
    /// </summary>
    private static readonly string[] Notices = ["MODIFY_PRICE", "EDIT_ITEM", "CHANGE_SKU_TITLE", "CHANGE_SKU_IMAGE", UpShelf, "ITEM_DOWN_SHELF"];

    /// <summary>
    /// 订单信息回写：子单Id为空时为主单下全部子单；订单状态（LinkedMallOrderStatus）写到这些子单与主单，未给子单Id时金额（元）写到主单
    /// </summary>
    public Task<DistributionResponseDto> SyncDistributionOrderInfoAsync(SyncDistributionOrderInfoRequestDto input) =>
        SyncAsync(input.requestId, o => o.MainDistributionOrderId == input.mainDistributionOrderId, input.subDistributionOrderId, (o, subs) =>
        {
            // The amount changes only on a whole-order message (no sub id) and only when it
            // parses. An unparsable amount is ignored while the status is still applied.
            if (string.IsNullOrEmpty(input.subDistributionOrderId) && decimal.TryParse(input.amount, out var amount)) o.Amount = amount;
            return Move(o, subs, input.orderStatus);
        });

    /// <summary>
    /// 物流信息回写：子单Id为空时为主单下全部子单；运单号、物流公司与物流状态（LogisticsStatus）写到这些子单，物流状态也写到主单；给了订单状态时同订单信息回写
    /// </summary>
    public Task<DistributionResponseDto> SyncDistributionLogisticsInfoAsync(SyncDistributionLogisticsInfoRequestDto input) =>
        SyncAsync(input.requestId, o => o.MainDistributionOrderId == input.mainDistributionOrderId, input.subDistributionOrderId, (o, subs) =>
        {
            // The status is parsed before any field changes, so a bad value refuses and nothing is
            // saved.
            if (!Parse(input.logisticsStatus, out LogisticsStatus status)) return "物流状态不正确";
            o.LogisticsStatus = status;
            subs.ForEach(s => (s.LogisticsStatus, s.MailNo, s.LogisticsCompanyName, s.CompanyCode) = (status, input.mailNo, input.logisticsCompanyName, input.companyCode));
            // Without an order status, only logistics fields change. With one, Move may still
            // refuse, and then none of the logistics changes are saved either.
            return string.IsNullOrEmpty(input.orderStatus) ? null : Move(o, subs, input.orderStatus);
        });

    /// <summary>
    /// 退款退货单信息回写：按售后（维权）Id，messageType 为退款的售后状态（AfterSaleStatus），给了时写退款金额（元）与拒绝原因
    /// </summary>
    public async Task<DistributionResponseDto> SyncDistributionRefundInfoAsync(SyncDistributionRefundInfoRequestDto input)
    {
        // A dispute id that is not a number is treated as an unknown refund.
        var refund = long.TryParse(input.disputeId, out var id) ? await dbContext.ShopLinkedMallRefunds.FirstOrDefaultAsync(r => r.DisputeId == id) : null;
        if (refund == null) return Answer(input.requestId, "退款单不存在");
        // messageType is parsed as an AfterSaleStatus name or number, ignoring case.
        if (!Parse(input.messageType, out AfterSaleStatus status)) return Answer(input.requestId, "退款状态不正确");
        refund.Status = status;
        if (decimal.TryParse(input.refundFee, out var fee)) refund.RefundFee = fee;
        // A null refuse reason keeps the one already stored.
        refund.RefuseReason = input.refuseReasonText ?? refund.RefuseReason;
        await dbContext.SaveChangesAsync();
        return Answer(input.requestId);
    }

    /// <summary>
    /// 同步分销状态（打款运单的结果）：待付款的由代订单在 SUCCESS 时转已付款，否则转已关闭并记下失败原因
    /// </summary>
    public Task<DistributionResponseDto> SyncDistributionStatusAsync(SyncDistributionStatusRequestDto input) =>
        SyncAsync(input.requestId, o => o.DistributionTradeId == input.distributionTradeId, null, (o, subs) =>
        {
            // Only WaitPay orders move, so a repeated callback is refused.
            if (o.OrderStatus != LinkedMallOrderStatus.WaitPay) return "由代订单已不在待付款状态";
            // Any status other than exactly SUCCESS closes the order and keeps the given failure
            // reason.
            var paid = input.distributionTradeStatus == Success;
            o.FailReason = paid ? null : input.failReason;
            // The enum name is passed as text and parsed back by Move, so the order and all its
            // sub-orders become Paid or Closed.
            return Move(o, subs, $"{(paid ? LinkedMallOrderStatus.Paid : LinkedMallOrderStatus.Closed)}");
        });

    /// <summary>
    /// 分销SKU变更通知：extInfo（JSON）所说的改动写到 LM 商品Id 相同的商品、LM SKU Id 相同的规格上（MODIFY_PRICE 改成本价，EDIT_ITEM 改名称与图片，
    /// CHANGE_SKU_TITLE 改规格名称，CHANGE_SKU_IMAGE 改规格图片，ITEM_UP_SHELF / ITEM_DOWN_SHELF 上下架），同样转交 LinkedMall 替身的目录
    /// </summary>
    public async Task<DistributionResponseDto> DistributionItemChangeNotifyAsync(DistributionItemChangeNotifyRequestDto input)
    {
        // Refuses an empty item id or an unknown notice type before anything is loaded.
        if (string.IsNullOrEmpty(input.lmItemId) || !Notices.Contains(input.noticeType)) return Answer(input.requestId, "商品或通知类型不正确");
        // Several local goods may share one LM item id, and all of them are updated. An empty list
        // still updates the client's item record.
        var goods = await dbContext.ShopGoods.Include(g => g.Skus).Where(g => g.LMItemId == input.lmItemId).ToListAsync();
        // Local SKUs across those goods whose LM SKU id matches.
        List<ShopGoodsSku> Skus(long skuId) => goods.SelectMany(g => g.Skus).Where(s => s.LMSkuId == skuId).ToList();
        // The Web options read camelCase names, ignoring case.
        T Ext<T>() => JsonSerializer.Deserialize<T>(input.extInfo, JsonSerializerOptions.Web)!;
        var item = linkedMall.ItemChanged(input.lmItemId);
        try
        {
            switch (input.noticeType)
            {
                case "MODIFY_PRICE":
                    var price = Ext<NoticeType_MODIFY_PRICE>();
                    item.Sku(price.skuId).PriceCent = price.newPriceCent;
                    // Cents become the yuan cost price; for example, 1999 becomes 19.99.
                    Skus(price.skuId).ForEach(s => s.CostPrice = price.newPriceCent / 100m);
                    break;
                case "EDIT_ITEM":
                    var edit = Ext<NoticeType_EDIT_ITEM>();
                    (item.Title, item.MainPicUrl, item.Images, item.CategoryId, item.CategoryName) = (edit.title, edit.mainPicUrl, edit.images ?? [], edit.categoryId, edit.categoryName);
                    // A null title keeps the name. Thumbs are replaced by the main picture
                    // followed by the other images.
                    goods.ForEach(g => (g.Name, g.Thumbs) = (edit.title ?? g.Name, [edit.mainPicUrl, .. edit.images ?? []]));
                    break;
                case "CHANGE_SKU_TITLE":
                    var title = Ext<NoticeType_CHANGE_SKU_TITLE>();
                    item.Sku(title.skuId).SkuTitle = title.skuTitle;
                    Skus(title.skuId).ForEach(s => s.Name = title.skuTitle);
                    break;
                case "CHANGE_SKU_IMAGE":
                    var image = Ext<NoticeType_CHANGE_SKU_IMAGE>();
                    item.Sku(image.skuId).SkuPicUrl = image.skuPicUrl;
                    Skus(image.skuId).ForEach(s => s.Thumb = image.skuPicUrl);
                    break;
                default:
                    // Only the two shelf notices reach this branch, because other types were
                    // refused earlier.
                    item.OnShelf = input.noticeType == UpShelf;
                    goods.ForEach(g => g.Status = item.OnShelf ? GoodsStatus.OnShelf : GoodsStatus.OffShelf);
                    break;
            }
        }
        catch (Exception e) when (e is JsonException or ArgumentNullException)
        {
            // Each case calls Ext before changing any field, so a bad or null extInfo answers FAIL
            // and nothing is saved.
            return Answer(input.requestId, "extInfo 不正确");
        }

        await dbContext.SaveChangesAsync();
        return Answer(input.requestId);
    }

    /// <summary>
    /// 分销账单明细（LinkedMall 由已确认出款的订单算出，每个子单一行 JSON），按账单Id、账期（yyyyMM）筛选
    /// </summary>
    public async Task<ResponseData<PagedResultDto<string>>> QueryDistributionBillDetailAsync(DistributionBillDetailRequestDto input)
    {
        // The page index starts at 1: index 2 with size 20 gives offset 20.
        var (total, lines) = await linkedMall.QueryDistributionBillDetailAsync(input.BillId, input.BillPeriod, (input.PageIndex - 1) * input.PageSize, input.PageSize);
        return ResponseData<PagedResultDto<string>>.Success(new PagedResultDto<string>(total, lines));
    }

    /// <summary>
    /// LinkedMall 的分销商品分页（不走缓存）：关键字、上下架、类目筛选；售价范围为各 SKU 的分，已有商城商品用该 LM 商品Id 时为已添加
    /// </summary>
    public async Task<ResponseData<PagedResultDto<object>>> GetListDistributionItemWithoutCacheAsync(GetListDistributionItemWithoutCacheRequestDto input)
    {
        // A null status asks for all items. Otherwise, true means on shelf.
        var (total, items) = await linkedMall.ListDistributionItemWithoutCacheAsync(input.KeyWord, input.ItemStatus == null ? null : input.ItemStatus == ItemStatus.OnShelf,
            input.CategoryId, (input.PageIndex - 1) * input.PageSize, input.PageSize);
        var ids = items.Select(i => i.LmItemId).ToList();
        // One query finds which listed LM item ids already have local goods, and these are marked
        // IsAdded.
        var added = await dbContext.ShopGoods.Where(g => ids.Contains(g.LMItemId!)).Select(g => g.LMItemId).ToListAsync();
        return ResponseData<PagedResultDto<object>>.Success(new PagedResultDto<object>(total, items.Select(i => (object)new ShopLinkedMallGoodsPageResponseDto
        {
            // The price scope is the minimum and maximum SKU cents joined by a dash, or one value
            // when they are equal. For example, 500 and 800 give 500-800, and all 500 gives 500.
            // With no SKUs it is null.
            LMItemId = i.LmItemId, CategoryName = i.CategoryName!, ItemStatus = i.OnShelf ? ItemStatus.OnShelf : ItemStatus.OffShelf, ItemStatusName = i.OnShelf ? "上架" : "下架",
            PriceCentScope = i.Skus.Count == 0 ? null : string.Join("-", new[] { i.Skus.Min(s => s.PriceCent), i.Skus.Max(s => s.PriceCent) }.Distinct()),
            ItemTitle = i.Title, MainPicUrl = i.MainPicUrl, IsAdded = added.Contains(i.LmItemId)
        }).ToList()));
    }

    /// <summary>
    /// LinkedMall 的类目（其目录中商品的类目）
    /// </summary>
    public async Task<ResponseData<object>> GetMallCategoryListAsync() => ResponseData<object>.Success(await linkedMall.GetMallCategoryListAsync());

    /// <summary>
    /// LinkedMall 的商品详情（含 SKU）
    /// </summary>
    public async Task<ResponseData<object>> GetMallGoodsDetailAsync(string lmItemId) =>
        await linkedMall.QueryItemDetailAsync(lmItemId ?? "") is { } item ? ResponseData<object>.Success(item) : ResponseData<object>.Fail("商品不存在", 404);

    /// <summary>
    /// A null refusal answers SUCCESS with message OK. Otherwise the answer is FAIL with the reason
    /// as its message.
    /// </summary>
    private static DistributionResponseDto Answer(string? requestId, string? refused = null) =>
        new() { requestId = requestId, code = refused == null ? Success : "FAIL", message = refused ?? "OK" };

    /// <summary>
    /// IsDefined rejects numbers that parse but name no member, such as 99 when no member has that
    /// value. A null value fails.
    /// </summary>
    private static bool Parse<TEnum>(string? value, out TEnum status) where TEnum : struct, System.Enum =>
        System.Enum.TryParse(value, true, out status) && System.Enum.IsDefined(status);

    /// <summary>
    /// An invalid status returns a refusal before any change. Otherwise, the order and each given
    /// sub-order get the same status.
    /// </summary>
    private static string? Move(ShopLinkedMallOrder order, List<ShopLinkedMallSubOrder> subs, string? status)
    {
        if (!Parse(status, out LinkedMallOrderStatus to)) return "订单状态不正确";
        order.OrderStatus = to;
        subs.ForEach(s => s.OrderStatus = to);
        return null;
    }

    /// <summary>
    /// 回写由代订单：找到主单及所说的子单（子单Id为空时为全部），按 change 改动后保存；change 答拒绝原因时不保存
    /// </summary>
    private async Task<DistributionResponseDto> SyncAsync(string requestId, Expression<Func<ShopLinkedMallOrder, bool>> filter, string? subId,
        Func<ShopLinkedMallOrder, List<ShopLinkedMallSubOrder>, string?> change)
    {
        // filter is an expression so that EF can translate it into the query.
        var order = await dbContext.ShopLinkedMallOrders.Include(o => o.SubOrders).FirstOrDefaultAsync(filter);
        // A missing order and a sub id that matches nothing both leave subs empty, so both are
        // refused the same way.
        var subs = order?.SubOrders.Where(s => string.IsNullOrEmpty(subId) || s.SubDistributionOrderId == subId).ToList() ?? [];
        var refused = subs.Count == 0 ? "由代订单不存在" : change(order!, subs);
        // Nothing is saved when the delegate refuses, even if it changed fields before refusing.
        if (refused == null) await dbContext.SaveChangesAsync();
        return Answer(requestId, refused);
    }
}
