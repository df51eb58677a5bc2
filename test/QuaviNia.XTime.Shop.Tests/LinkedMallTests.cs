/*
 * Integration tests of the LinkedMall distribution flow. LmOrderAsync turns a signed-in user's
 * ordinary shop order into one for LinkedMall goods by editing the SKU and goods rows. The
 * apply/render routes then send that order on, and disbursement, listing, billing and refunds
 * follow through the Api routes. Push posts, unsigned, to the Admin callback routes that stand for
 * LinkedMall's notifications, and the tests check how those pushes change order, refund and goods
 * state. Each test uses its own channel code, because all tests in the class share one host.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Tests;

public class LinkedMallTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    /// <summary>
    /// Api is the signed-in user's side; Admin holds the callback and catalogue routes.
    /// </summary>
    private const string Api = "/api/shop/shop-linked-mall", Admin = "/api/shop/shop-linked-mall-admin";

    // 登录用户的一个订单，其商品是 LM 商品 lm-1（SKU 11，成本价 50）：答客户端、SKU、总订单编号
    private async Task<(HttpClient Client, Guid Sku, string TotalNo)> LmOrderAsync(string channel)
    {
        // pieces: 2 makes the first order hold two units. With cost price 50 this matches the
        // "100.00" order amount and the sub-order number "2" in the first test.
        var (client, _, sku, orders) = await factory.OrdersAsync(channel, pieces: 2);
        await factory.WithDbAsync(async db =>
        {
            var s = await db.ShopGoodsSkus.FindAsync(sku);
            (s!.LMSkuId, s.CostPrice, (await db.ShopGoods.FindAsync(s.GoodsId))!.LMItemId) = (11, 50, "lm-1");
        });
        // The routes take the total order number, read here through the order's TotalOrder
        // navigation.
        return (client, sku, await factory.ReadDbAsync(db => db.ShopOrders.Where(o => o.Id == orders[0]).Select(o => o.TotalOrder.TotalOrderNo).FirstAsync()));
    }

    /// <summary>
    /// Request body for render/apply. The address fields are names, and only the SKU ids select
    /// lines.
    /// </summary>
    private static object Create(string totalNo, Guid sku) =>
        new { totalNo, provinceName = "上海市", cityName = "上海市", countyName = "黄浦区", goodSkuInfo = new[] { new { skuId = sku } } };

    // 为该订单下由代订单：答打款运单Id 与主、子分销订单Id
    private static async Task<(string? Trade, string? Main, string? Sub)> SentAsync(HttpClient client, Guid sku, string totalNo)
    {
        // Apply answers the distribution trade id as a plain string. The list is then filtered by
        // that id to find the main and sub order ids that later pushes and refunds need.
        var trade = (await client.PostAsJsonAsync($"{Api}/apply-create-distribution-order", Create(totalNo, sku)).DataAsync()).GetString();
        var order = (await ListAsync(client, $"\"distributionTradeId\":\"{trade}\"")).GetProperty("items")[0];
        return (trade, order.GetProperty("mainDistributionOrderId").GetString(), order.GetProperty("subOrderList")[0].GetProperty("subDistributionOrderId").GetString());
    }

    /// <summary>
    /// Returns the whole body, not DataAsync, because callbacks answer their own code field
    /// ("SUCCESS"/"FAIL") that the tests read.
    /// </summary>
    private Task<JsonElement> Push(string method, object body) => factory.CreateClient().PostAsJsonAsync($"{Admin}/{method}", body).BodyAsync();

    private static async Task<JsonElement> ListAsync(HttpClient client, string query = "") =>
        await client.PostAsJsonAsync($"{Api}/query-order-list4-distribution", JsonDocument.Parse($"{{{query}}}").RootElement).DataAsync();

    [Fact]
    public async Task Distribution_order_is_applied_disbursed_synced_by_LinkedMall_listed_and_billed()
    {
        var (client, sku, totalNo) = await LmOrderAsync("ch1");
        var trade = (await client.PostAsJsonAsync($"{Api}/apply-create-distribution-order", Create(totalNo, sku)).DataAsync()).GetString();
        // Child divisions of code 1. The first child is expected to be "101" / 上海市.
        var province = (await client.PostAsync($"{Api}/query-child-division-code-by-id?code=1", null).DataAsync())[0];
        Assert.Equal(("101", "上海市"), (province.GetProperty("divisionCode").GetString(), province.GetProperty("divisionName").GetString()));

        var order = (await ListAsync(client, $"\"distributionTradeId\":\"{trade}\"")).GetProperty("items")[0];
        var (main, sub) = (order.GetProperty("mainDistributionOrderId").GetString(), order.GetProperty("subOrderList")[0].GetProperty("subDistributionOrderId").GetString());
        Assert.Equal(("0", "100.00", "2"), (order.GetProperty("orderStatus").GetString(), order.GetProperty("orderAmount").GetString(),
            order.GetProperty("subOrderList")[0].GetProperty("number").GetString()));

        // Confirming disbursement once answers PROCESSING; a second confirm for the same trade is
        // refused as not awaiting disbursement.
        Assert.Equal("PROCESSING", (await client.PostAsync($"{Api}/confirm-disburse4-distribution?distributionTradeId={trade}", null).DataAsync()).GetString());
        await ApiClient.AssertRefusedAsync(client.PostAsync($"{Api}/confirm-disburse4-distribution?distributionTradeId={trade}", null), 400, "不在待出款状态");
        // The status push carrying a requestId is acknowledged with SUCCESS.
        Assert.Equal("SUCCESS", (await Push("sync-distribution-status", new { requestId = "r1", distributionTradeId = trade, distributionTradeStatus = "SUCCESS" }))
            .GetProperty("code").GetString());
        // The same push without a requestId, repeating the status, answers FAIL.
        Assert.Equal("FAIL", (await Push("sync-distribution-status", new { distributionTradeId = trade, distributionTradeStatus = "SUCCESS" })).GetProperty("code").GetString());
        // After this logistics push, "InTransit" shows as logisticsStatus "1" in the list below.
        await Push("sync-distribution-logistics-info", new { mainDistributionOrderId = main, logisticsStatus = "InTransit", mailNo = "SF100", companyCode = "SF" });
        await Push("sync-distribution-order-info", new { mainDistributionOrderId = main, subDistributionOrderId = sub, orderStatus = "2" });

        // Filters on orderStatus 2 and logisticsStatus 1, which are the values the two pushes
        // above set.
        var shipped = (await ListAsync(client, "\"orderStatus\":2,\"logisticsStatus\":1")).GetProperty("items");
        Assert.Equal((1, "1"), (shipped.GetArrayLength(), shipped[0].GetProperty("logisticsStatus").GetString()));
        // The bill period is the current year and month, so the bill covers orders made during the
        // test run. Each item is a string holding serialized JSON, hence the Contains check on the
        // sub-order id.
        var bill = await client.PostAsJsonAsync($"{Admin}/query-distribution-bill-detail", new { billPeriod = $"{DateTime.Now:yyyyMM}" }).DataAsync();
        Assert.Equal(1, bill.GetProperty("totalCount").GetInt32());
        Assert.Contains($"\"subDistributionOrderId\":\"{sub}\"", bill.GetProperty("items")[0].GetString());
        // The list route needs a signed-in user.
        await ApiClient.AssertRefusedAsync(factory.CreateClient().PostAsJsonAsync($"{Api}/query-order-list4-distribution", new { }), 401, "请先登录");
    }

    [Fact]
    public async Task Orders_are_refused_for_unknown_total_orders_or_goods_not_from_LinkedMall()
    {
        var (client, sku, totalNo) = await LmOrderAsync("ch2");
        // An unknown total order number answers 404.
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/apply-create-distribution-order", Create("no-such", sku)), 404, "订单不存在");
        // Removes the goods' LMItemId. With it gone, the same order is refused as not distribution
        // goods.
        await factory.WithDbAsync(async db => (await db.ShopGoods.FindAsync((await db.ShopGoodsSkus.FindAsync(sku))!.GoodsId))!.LMItemId = null);
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/apply-create-distribution-order", Create(totalNo, sku)), 400, "不是天猫分销商品");
    }

    [Fact]
    public async Task A_shop_order_goes_to_LinkedMall_once()
    {
        var (client, sku, totalNo) = await LmOrderAsync("ch5");
        // Render alone already sends the order: it answers a render link carrying the trade id,
        // and a later apply for the same order is refused.
        Assert.Contains("distribution/render?distributionTradeId=", (await client.PostAsJsonAsync($"{Api}/render-distribution-order", Create(totalNo, sku)).DataAsync()).GetString());
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/apply-create-distribution-order", Create(totalNo, sku)), 400, "该订单已下过由代订单");
    }

    [Fact]
    public async Task Refund_count_leaves_out_what_was_already_refunded()
    {
        var (client, sku, totalNo) = await LmOrderAsync("ch6");
        var (trade, main, sub) = await SentAsync(client, sku, totalNo);
        // The trade must be SUCCESS before a refund can be applied.
        await Push("sync-distribution-status", new { distributionTradeId = trade, distributionTradeStatus = "SUCCESS" });
        object Apply(int count) => new { mainDistributionOrderId = main, subDistributionOrderId = sub, afterSaleType = 1, afterSaleGoodsStatus = 4, reasonTextId = 1, skuCount = count };
        // Refunds both of the two pieces; the Finished push with refundFee closes that refund.
        var dispute = (await client.PostAsJsonAsync($"{Api}/apply-refund4-distribution", Apply(2)).DataAsync()).GetString();
        await Push("sync-distribution-refund-info", new { disputeId = dispute, messageType = "Finished", refundFee = "100" });
        // With 2 bought and 2 already refunded, even 1 more is over the limit.
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/apply-refund4-distribution", Apply(1)), 400, "售后数量超过可售后的购买数量");
    }

    [Fact]
    public async Task Refund_of_a_shipped_sub_order_takes_reasons_and_the_return_waybill_once_LinkedMall_agrees_and_can_be_cancelled()
    {
        var (client, sku, totalNo) = await LmOrderAsync("ch3");
        var (trade, main, sub) = await SentAsync(client, sku, totalNo);
        var ids = new { mainDistributionOrderId = main, subDistributionOrderId = sub };
        var init = new { ids.mainDistributionOrderId, ids.subDistributionOrderId, afterSaleType = 2, afterSaleGoodsStatus = 2 };
        // Before the trade succeeds and the order ships, the refund type cannot be started.
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/init-apply-refund4-distribution", init), 400, "不能申请该售后");

        await Push("sync-distribution-status", new { distributionTradeId = trade, distributionTradeStatus = "SUCCESS" });
        // After SUCCESS and a Shipped order-info push, the same init call answers the reason list.
        await Push("sync-distribution-order-info", new { ids.mainDistributionOrderId, orderStatus = "Shipped" });
        var reasons = await client.PostAsJsonAsync($"{Api}/init-apply-refund4-distribution", init).DataAsync();
        // Reason ids offered for a return (afterSaleType 2) of goods in status 2.
        Assert.Equal([1, 2, 5, 6, 7, 8], reasons.EnumerateArray().Select(r => r.GetProperty("reasonTextId").GetInt32()));
        object Apply(int reason) => new { ids.mainDistributionOrderId, ids.subDistributionOrderId, afterSaleType = 2, afterSaleGoodsStatus = 2, reasonTextId = reason, skuCount = 1 };
        // Reason 5 requires proof, and none is sent, so it is refused.
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/apply-refund4-distribution", Apply(5)), 400, "须上传凭证");
        var dispute = (await client.PostAsJsonAsync($"{Api}/apply-refund4-distribution", Apply(1)).DataAsync()).GetString();
        // While one refund is open for the sub order, a second apply is refused.
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/apply-refund4-distribution", Apply(1)), 400, "已在退款中");
        var other = factory.SignedIn(Guid.NewGuid());
        // Another user cannot see this sub order or its refund, so both routes answer 404.
        await ApiClient.AssertRefusedAsync(other.PostAsJsonAsync($"{Api}/apply-refund4-distribution", Apply(1)), 404, "由代子单不存在");
        await ApiClient.AssertRefusedAsync(other.PostAsJsonAsync($"{Api}/cancel-refund4-distribution", ids), 404, "退款单不存在");

        var company = Guid.NewGuid();
        await factory.WithDbAsync(db => Task.FromResult(db.ShopLogisticsCompanies.Add(new() { Id = company, SiteCode = "site1", Name = "顺丰", Code = "SF" })));
        var waybill = new { ids.mainDistributionOrderId, ids.subDistributionOrderId, logisticsId = company, logisticsNo = "SF200" };
        // The return waybill is refused until a Processing refund push arrives.
        await ApiClient.AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/submit-return-good-logistics4-distribution", waybill), 400, "不能提交退货物流");
        await Push("sync-distribution-refund-info", new { disputeId = dispute, messageType = "Processing" });
        // The waybill is accepted once the refund is Processing, and the call answers PROCESSING.
        Assert.Equal("PROCESSING", (await client.PostAsJsonAsync($"{Api}/submit-return-good-logistics4-distribution", waybill).DataAsync()).GetString());
        Assert.Equal("CLOSED", (await client.PostAsJsonAsync($"{Api}/cancel-refund4-distribution", ids).DataAsync()).GetString());
        var refund = await factory.ReadDbAsync(db => db.ShopLinkedMallRefunds.FirstAsync(r => r.SubOrder.SubDistributionOrderId == sub));
        // After the cancel, the stored refund is Closed. It keeps the submitted waybill number,
        // and its goods status is Returned.
        Assert.Equal((AfterSaleStatus.Closed, "SF200", AfterSaleGoodsStatus.Returned), (refund.Status, refund.LogisticsNo, refund.AfterSaleGoodsStatus));
    }

    [Fact]
    public async Task Item_change_pushes_update_the_goods_and_are_what_the_LinkedMall_catalogue_answers()
    {
        var (client, sku, _) = await LmOrderAsync("ch4");
        var edit = JsonSerializer.Serialize(new { title = "天猫保温杯", mainPicUrl = "cup.png", categoryId = 7, categoryName = "杯具" });
        // Each notify carries lm-1, the item id LmOrderAsync put on the goods. EDIT_ITEM takes
        // title, picture and category from the serialized extInfo.
        await Push("distribution-item-change-notify", new { requestId = "n1", lmItemId = "lm-1", noticeType = "EDIT_ITEM", extInfo = edit });
        // The new price in cents, 4500, becomes a cost price of 45 on SKU 11, as checked below.
        await Push("distribution-item-change-notify", new { lmItemId = "lm-1", noticeType = "MODIFY_PRICE", extInfo = "{\"skuId\":11,\"newPriceCent\":4500}" });
        await Push("distribution-item-change-notify", new { lmItemId = "lm-1", noticeType = "ITEM_UP_SHELF" });
        // An unknown noticeType answers FAIL.
        Assert.Equal("FAIL", (await Push("distribution-item-change-notify", new { lmItemId = "lm-1", noticeType = "NOPE" })).GetProperty("code").GetString());
        Assert.Equal(45m, await factory.ReadDbAsync(async db => (await db.ShopGoodsSkus.FindAsync(sku))!.CostPrice));

        // The catalogue reflects the pushes: edited title, price 4500 cents and category 7.
        // isAdded is true because a shop goods carries lm-1.
        var item = (await client.GetAsync($"{Admin}/get-list-distribution-item-without-cache?keyWord=保温&itemStatus=1&categoryId=7").DataAsync()).GetProperty("items")[0];
        Assert.Equal(("天猫保温杯", "4500", true), (item.GetProperty("itemTitle").GetString(), item.GetProperty("priceCentScope").GetString(), item.GetProperty("isAdded").GetBoolean()));
        Assert.Equal("杯具", (await client.GetAsync($"{Admin}/get-mall-category-list").DataAsync())[0].GetProperty("categoryName").GetString());
        Assert.Equal(4500, (await client.GetAsync($"{Admin}/get-mall-goods-detail?lmItemId=lm-1").DataAsync()).GetProperty("skus")[0].GetProperty("priceCent").GetInt32());
        // An item id no goods or push has used answers 404.
        await ApiClient.AssertRefusedAsync(client.GetAsync($"{Admin}/get-mall-goods-detail?lmItemId=lm-2"), 404, "商品不存在");
    }
}
