/*
 * Integration tests of how orders are priced and paid: coupons on the lines they apply to, merging
 * orders into one total order for payment, activity prices, points-mall exchanges and group buys.
 * Every test works in site1 under its own channel code, with goods from GoodsAsync and a fresh
 * signed-in shopper from ShopperAsync. Order and Exchange post to the same create-order endpoint,
 * and Exchange adds orderSource 1. Database state is seeded or read through factory.WithDbAsync
 * and ReadDbAsync where the API does not expose it, such as points balances, total-order coupons
 * and line marketing types.
 */
using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.User;
using static QuaviNia.XTime.Shop.Tests.ApiClient;

namespace QuaviNia.XTime.Shop.Tests;

public class OrderPricingTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop/shop-orders";
    /// <summary>
    /// Taken once, so the coupon and activity windows of every test share one reference time.
    /// </summary>
    private static readonly DateTime Now = DateTime.Now;

    // 渠道 channel 下的商品：SKU 99 元与 89 元，各 5 件，包邮
    private static async Task<(Guid Goods, Guid[] Skus)> GoodsAsync(HttpClient client, string channel)
    {
        // Callers rely on skus[0] being the 99 SKU and skus[1] the 89 one. The stock is 5 each.
        var data = await client.PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = channel, goodsBasicInfo = new { type = 1, name = "茶杯", price = 99, status = 1 },
            goodsSkus = new[] { new { name = "大", price = 99, stock = 5, sort = 0 }, new { name = "小", price = 89, stock = 5, sort = 1 } }
        }).DataAsync();
        return (data.GetProperty("goodsId").GetGuid(), data.GetProperty("skuInfoDtos").EnumerateArray().Select(s => s.GetProperty("skuId").GetGuid()).ToArray());
    }

    // 登录的用户（积分账 points 积分）及其地址簿中的一个地址
    private async Task<(HttpClient Client, Guid Address)> ShopperAsync(int points = 0)
    {
        // New ids on each call, so shoppers never share an address book or a points balance.
        var (userId, address) = (Guid.NewGuid(), Guid.NewGuid());
        await factory.WithDbAsync(async db =>
        {
            db.UserAddresses.Add(new UserAddress { Id = address, UserId = userId, UserName = "王五", Mobile = "13700000000", Address = "珠江路3号" });
            // Points are credited only when positive, as a sign-in award in site1.
            if (points > 0) await db.AddUserPointsAsync(userId, "site1", points, PointSource.SignIn, "签到");
        });
        return (factory.SignedIn(userId), address);
    }

    /// <summary>
    /// A null coupon is sent as Guid.Empty, which stands for an order without a coupon.
    /// </summary>
    private static Task<HttpResponseMessage> Order(HttpClient client, string channel, Guid address, Guid? coupon, params object[] skuList) =>
        client.PostAsJsonAsync($"{Api}/create-order-function", new { siteCode = "site1", channelCode = channel, userAddressesId = address, couponsId = coupon ?? Guid.Empty, skuList });

    /// <summary>
    /// orderSource 1 marks a points-mall exchange, and it has no coupon field.
    /// </summary>
    private static Task<HttpResponseMessage> Exchange(HttpClient client, string channel, Guid address, object line) => client.PostAsJsonAsync($"{Api}/create-order-function",
        new { siteCode = "site1", channelCode = channel, userAddressesId = address, orderSource = 1, skuList = new[] { line } });

    // 发行只用于 sku 的满90减10券并由 client 领取：答用户的券Id（结算可用券列表的 id）
    private static async Task<Guid> CouponAsync(HttpClient admin, HttpClient client, string name, Guid sku)
    {
        // couponsCondition 90 and couponsParam 10 give 10 off once the line reaches 90, limited to
        // the one SKU and valid for 7 days after receipt.
        await admin.PostAsJsonAsync("/api/shop/shop-coupons-admin/create-shop-coupons", new
        {
            siteCode = "site1", name, couponsType = 1, couponsParam = 10, couponsCondition = 90, releaseStartTime = Now.AddDays(-1),
            releaseEndTime = Now.AddDays(30), validityType = 1, validityCount = 7, shopGoodsCouponsType = 1, shopGoodsSkuId = new[] { sku }, releaseCount = 10,
            couponsImage = "c.png", status = 1
        }).DataAsync();
        // The coupon is found by keyword, so each test passes a name no other test uses.
        var couponId = (await admin.GetAsync($"/api/shop/shop-coupons-admin/get-shop-coupons-page?siteCode=site1&keyword={name}").DataAsync()).GetProperty("items")[0].GetProperty("id");
        await client.PostAsJsonAsync("/api/shop/shop-coupons/shop-coupons-receive", new { id = couponId }).DataAsync();
        // A GET that carries a JSON body. The id it returns is the user's received coupon, which
        // is not the id of the issued coupon.
        return (await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, "/api/shop/shop-coupons/get-user-can-use-shop-coupons")
        {
            Content = JsonContent.Create(new { siteCode = "site1", skuIds = new[] { sku } })
        }).DataAsync())[0].GetProperty("id").GetGuid(); // 结算时可用的券：id 为用户的券
    }

    private static Task<HttpResponseMessage> Merge(HttpClient client, string channel, params Guid[] orderIds) =>
        client.PostAsJsonAsync($"{Api}/create-total-order-pay-function", new { siteCode = "site1", channelCode = channel, orderIds });

    private static async Task<Guid> OrderIdAsync(Task<HttpResponseMessage> order) => (await order.DataAsync()).GetProperty("orderIds")[0].GetGuid();

    private static async Task AssertRefusedAsync(Task<HttpResponseMessage> request, string message) =>
        Assert.Equal(message, (await request.BodyAsync()).GetProperty("message").GetString());

    [Fact]
    public async Task Coupon_is_spent_on_the_lines_it_applies_to_and_given_back_when_the_order_is_cancelled()
    {
        var admin = factory.CreateClient();
        var (_, skus) = await GoodsAsync(admin, "ch-c");
        var (client, address) = await ShopperAsync();
        var mine = await CouponAsync(admin, client, "满90减10", skus[0]);

        var created = await Order(client, "ch-c", address, mine, new { skuId = skus[0], skuGoodsCount = 1 }, new { skuId = skus[1], skuGoodsCount = 1 }).DataAsync();
        Assert.Equal(178m, created.GetProperty("totalPayMoney").GetDecimal()); // 99 + 89 − 10（券只用于大杯）
        var orderId = created.GetProperty("orderIds")[0].GetGuid();
        var lines = (await admin.GetAsync($"/api/shop/shop-orders-admin/get-order?orderId={orderId}").DataAsync()).GetProperty("shopOrderGoodsDtos");
        // Sorting by price puts the 99 line first, and it alone carries the 10 off; the 89 line
        // gets 0.
        Assert.Equal([10m, 0m], lines.EnumerateArray().OrderByDescending(l => l.GetProperty("price").GetDecimal()).Select(l => l.GetProperty("promotionMoney").GetDecimal()));
        // Reusing the coupon while the first order is live is refused.
        await AssertRefusedAsync(Order(client, "ch-c", address, mine, new { skuId = skus[0], skuGoodsCount = 1 }), "优惠券已使用");

        // Cancelling with status -1 frees the coupon, so a new order of the 99 SKU costs 99 − 10 =
        // 89.
        await client.PutAsJsonAsync($"{Api}/update-order-status-function?orderId={orderId}", new { orderStatus = -1 }).DataAsync();
        Assert.Equal(89m, (await Order(client, "ch-c", address, mine, new { skuId = skus[0], skuGoodsCount = 1 }).DataAsync()).GetProperty("totalPayMoney").GetDecimal());
    }

    [Fact]
    public async Task Merging_orders_for_payment_keeps_the_coupon_of_the_emptied_total_order_and_closing_gives_it_back()
    {
        var admin = factory.CreateClient();
        var (_, skus) = await GoodsAsync(admin, "ch-t");
        var (client, address) = await ShopperAsync();
        var mine = await CouponAsync(admin, client, "合并满90减10", skus[0]);
        // The plain order is 89, and the couponed one is 99 − 10 = 89.
        var plain = await OrderIdAsync(Order(client, "ch-t", address, null, new { skuId = skus[1], skuGoodsCount = 1 }));
        var couponed = await OrderIdAsync(Order(client, "ch-t", address, mine, new { skuId = skus[0], skuGoodsCount = 1 }));
        // The merged total is 89 + 89 = 178, and the coupon moves with the couponed order onto the
        // new total order.
        var total = await TotalAsync(client, "ch-t", plain, couponed);
        Assert.Equal((178m, (Guid?)mine), await factory.ReadDbAsync(async db => (await db.ShopTotalOrders.FindAsync(total)) is { } t ? (t.TotalPayMoney, t.CouponsId) : default));

        // Closing the merged total order gives the coupon back, so it works again on a new order.
        await client.PutAsJsonAsync($"{Api}/update-total-order-status-function?totalOrderId={total}", new { orderStatus = -1 }).DataAsync();
        Assert.Equal(89m, (await Order(client, "ch-t", address, mine, new { skuId = skus[0], skuGoodsCount = 1 }).DataAsync()).GetProperty("totalPayMoney").GetDecimal());
    }

    [Fact]
    public async Task Merging_part_of_a_total_order_that_used_a_coupon_or_two_coupons_is_refused_and_nothing_moves()
    {
        var admin = factory.CreateClient();
        var (_, skus) = await GoodsAsync(admin, "ch-s");
        var pot = (await admin.PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = "ch-s", goodsBasicInfo = new { type = 1, name = "茶壶", price = 50, status = 1, supplierId = Guid.NewGuid() },
            goodsSkus = new[] { new { name = "白", price = 50, stock = 5 } }
        }).DataAsync()).GetProperty("skuInfoDtos")[0].GetProperty("skuId").GetGuid(); // 另一供应商：下单分两个子订单
        var (client, address) = await ShopperAsync();
        var mine = await CouponAsync(admin, client, "拆单满90减10", skus[0]);
        // The cup and the pot land in two sub-orders under one total order that holds the coupon.
        var orders = (await Order(client, "ch-s", address, mine, new { skuId = skus[0], skuGoodsCount = 1 }, new { skuId = pot, skuGoodsCount = 1 }).DataAsync())
            .GetProperty("orderIds").EnumerateArray().Select(o => o.GetGuid()).ToArray();
        var total = await factory.ReadDbAsync(async db => (await db.ShopOrders.FindAsync(orders[0]))!.TotalOrderId);
        // Paying only one of the sub-orders alone is refused. Afterwards the total order still
        // holds the coupon and both orders, so nothing moved.
        await AssertRefusedAsync(Merge(client, "ch-s", orders[1]), "使用了优惠券的订单须一起支付");
        Assert.Equal(((Guid?)mine, 2), await factory.ReadDbAsync(async db =>
            ((await db.ShopTotalOrders.FindAsync(total))!.CouponsId, await db.ShopOrders.CountAsync(o => o.TotalOrderId == total))));

        var second = await CouponAsync(admin, client, "拆单满90减10乙", skus[0]);
        var another = await OrderIdAsync(Order(client, "ch-s", address, second, new { skuId = skus[0], skuGoodsCount = 1 }));
        // A third order with a second coupon cannot join the two that share the first coupon.
        await AssertRefusedAsync(Merge(client, "ch-s", [.. orders, another]), "使用了不同优惠券的订单不能一起支付");
    }

    [Fact]
    public async Task A_line_of_an_activity_is_priced_by_it_while_in_progress_and_counted_in_its_data()
    {
        var admin = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(admin, "ch-m");
        var id = (await admin.PostAsJsonAsync("/api/shop/shop-marketing-admin/add-marketing-function", new
        {
            siteCode = "site1", channelCode = "ch-m", title = "限时折扣", type = 1, goodsJoinType = 1, startTime = Now.AddDays(-1).ToString("s"), endTime = Now.AddDays(1).ToString("s"),
            config = new { }, goodsList = new[] { new { goodType = 2, discountType = 3, goodsId = goods, skuId = skus[0], presentPrice = 49 } }
        }).DataAsync()).GetProperty("id").GetGuid();
        var (client, address) = await ShopperAsync();
        var line = new { skuId = skus[0], skuGoodsCount = 1, marketingId = id };
        // The check and the order both take the activity price 49 in place of 99.
        var check = await client.PostAsJsonAsync($"{Api}/check-shop-goods-function?orderSource=0", new[] { line }).DataAsync();
        Assert.Equal(49m, check[0].GetProperty("price").GetDecimal());
        Assert.Equal(49m, (await Order(client, "ch-m", address, null, line).DataAsync()).GetProperty("totalPayMoney").GetDecimal());
        // An order of skus[1] outside the activity must not change the figures below.
        await Order(client, "ch-m", address, null, new { skuId = skus[1], skuGoodsCount = 1 }).DataAsync(); // 不在活动中的订单不计入
        // The order line records the activity's type as well as its id.
        await factory.WithDbAsync(async db => Assert.Equal(ShopMarketingType.TimeLimit, (await db.ShopOrderGoods.SingleAsync(l => l.MarketingId == id)).MarketingType));

        var data = await admin.GetAsync($"/api/shop/shop-marketing-admin/get-marketing-data/{id}").DataAsync();
        // One user, one order and 49 in money, from the activity line only.
        Assert.Equal((1, 1, 49m), (data.GetProperty("totalUser").GetInt32(), data.GetProperty("totalOrder").GetInt32(), data.GetProperty("totalOrderMoney").GetDecimal()));
        // Once the activity is stopped, the same line is refused at the check.
        await admin.PutAsJsonAsync($"/api/shop/shop-marketing-admin/update-marketing-status-function/{id}", new { status = 0 }).DataAsync();
        await AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/check-shop-goods-function?orderSource=0", new[] { line }), "营销活动未在进行中");
    }

    [Fact]
    public async Task A_points_mall_exchange_is_priced_by_its_activity_takes_the_points_and_only_such_paid_orders_count_as_exchanged()
    {
        const string Admin = "/api/shop/shop-points-mall-activity-admin";
        var admin = factory.CreateClient();
        var (_, skus) = await GoodsAsync(admin, "ch-p");
        // Each unit costs 100 points plus 9.9 in money, with a limit of 3 per person out of 10
        // released.
        await admin.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", new
        {
            siteCode = "site1", name = "茶杯兑换", startTime = Now.AddDays(-1), endTime = Now.AddDays(7), status = 1, limitCount = 3,
            shopGoodSku = new[] { new { skuId = skus[0], releaseCount = 10, points = 100, money = 9.9 } }
        }).DataAsync();
        var id = (await admin.GetAsync($"{Admin}/get-shop-points-mall-activity-page?siteCode=site1").DataAsync()).GetProperty("items")[0].GetProperty("id").GetGuid();
        // The shopper starts with 250 points.
        var (client, address) = await ShopperAsync(250);
        var line = new { skuId = skus[0], skuGoodsCount = 2 };
        Assert.Equal(9.9m, (await client.PostAsJsonAsync($"{Api}/check-shop-goods-function?orderSource=1", new[] { line }).DataAsync())[0].GetProperty("price").GetDecimal());
        // Two units cost 2 × 9.9 = 19.8 in money and 200 points.
        var exchange = await Exchange(client, "ch-p", address, line).DataAsync();
        Assert.Equal(19.8m, exchange.GetProperty("totalPayMoney").GetDecimal());
        await AssertRefusedAsync(Exchange(client, "ch-p", address, new { skuId = skus[0], skuGoodsCount = 1 }), "积分不足"); // 250 − 2×100，余 50
        // Two more would make 4 against a limit of 3. The limit message wins even though 50 points
        // are also too few, so the limit is checked before the points; the single unit above
        // stayed within the limit and failed on points.
        await AssertRefusedAsync(Exchange(client, "ch-p", address, line), "积分商城活动茶杯兑换每人限兑3件");
        await AssertRefusedAsync(Exchange(client, "ch-p", address, new { skuId = skus[1], skuGoodsCount = 1 }), "该商品不在进行中的积分商城活动中");
        // The plain order of the same line is a normal purchase at 99 each.
        var (exchanged, plain) = (exchange.GetProperty("orderIds")[0].GetGuid(), await OrderIdAsync(Order(client, "ch-p", address, null, line)));
        // An exchange and a plain order cannot share one total order, so each is paid on its own.
        await AssertRefusedAsync(Merge(client, "ch-p", exchanged, plain), "不同来源的订单不能一起支付");
        await PayAsync(client, await TotalAsync(client, "ch-p", exchanged)); // 经宝付支付 19.8
        await PayAsync(client, await TotalAsync(client, "ch-p", plain)); // 普通订单，不计入

        var data = await admin.GetAsync($"{Admin}/get-shop-points-mall-activity-data/{id}").DataAsync();
        // Only the paid exchange counts: one user, one order, 19.8, and 2 exchanged, leaving 10 −
        // 2 = 8.
        Assert.Equal(("茶杯兑换", 1, 1, 19.8m, 2, 8), (data.GetProperty("name").GetString(), data.GetProperty("totalUser").GetInt32(), data.GetProperty("totalOrder").GetInt32(),
            data.GetProperty("totalOrderMoney").GetDecimal(), data.GetProperty("exchangeCount").GetInt32(), data.GetProperty("remainderCount").GetInt32()));
        var goods = await admin.GetAsync("/api/shop/shop-points-mall/get-points-mall-goods-page?siteCode=site1&channelCode=ch-p").DataAsync();
        Assert.Equal(2, goods.GetProperty("items")[0].GetProperty("exchangeCount").GetInt32());
    }

    [Fact]
    public async Task A_group_buy_line_opens_a_group_and_a_later_order_joins_it_until_it_is_full()
    {
        var admin = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(admin, "ch-g");
        // A two-person group at 59, with a one-hour limit.
        var id = (await admin.PostAsJsonAsync("/api/shop/shop-marketing-admin/add-marketing-function", new
        {
            siteCode = "site1", channelCode = "ch-g", title = "两人团", type = 5, goodsJoinType = 1, startTime = Now.AddDays(-1).ToString("s"), endTime = Now.AddDays(1).ToString("s"),
            config = new { groupNumber = 2, groupTimeLimit = 3600 }, goodsList = new[] { new { goodType = 2, discountType = 3, goodsId = goods, skuId = skus[0], presentPrice = 59 } }
        }).DataAsync()).GetProperty("id").GetGuid();
        var (leader, member, late) = (await ShopperAsync(), await ShopperAsync(), await ShopperAsync());
        var open = new { skuId = skus[0], skuGoodsCount = 1, marketingId = id };
        // The leader's order opens a group at 59. Its id is then taken from the public group page.
        Assert.Equal(59m, (await Order(leader.Client, "ch-g", leader.Address, null, open).DataAsync()).GetProperty("totalPayMoney").GetDecimal());
        const string groups = "/api/shop/shop-marketing-public";
        var group = (await admin.GetAsync($"{groups}/get-shop-marketing-group-buy-page?siteCode=site1&channelCode=ch-g&skuId={skus[0]}").DataAsync())
            .GetProperty("items")[0].GetProperty("id").GetGuid();

        // groupSolitaireId joins the leader's group instead of opening a new one.
        var join = new { skuId = skus[0], skuGoodsCount = 1, marketingId = id, groupSolitaireId = group };
        await Order(member.Client, "ch-g", member.Address, null, join).DataAsync();
        var detail = await admin.GetAsync($"{groups}/get-shop-marketing-group-buy/{group}").DataAsync();
        // The second member fills the group: status 1 and two orders.
        Assert.Equal((1, 2), (detail.GetProperty("status").GetInt32(), detail.GetProperty("groupBuyOrders").GetArrayLength())); // 人满成团
        // A full group is refused, and so is an id that matches no group.
        await AssertRefusedAsync(Order(late.Client, "ch-g", late.Address, null, join), "该拼团已结束");
        await AssertRefusedAsync(Order(late.Client, "ch-g", late.Address, null, new { skuId = skus[0], skuGoodsCount = 1, marketingId = id, groupSolitaireId = Guid.NewGuid() }), "拼团不存在");
        // 只说是拼团、不指向活动的行按普通商品下单
        var plain = new { skuId = skus[0], skuGoodsCount = 1, marketingType = 5 };
        // Without a marketingId the line is priced at the SKU's own 99.
        Assert.Equal(99m, (await Order(late.Client, "ch-g", late.Address, null, plain).DataAsync()).GetProperty("totalPayMoney").GetDecimal());
    }
}
