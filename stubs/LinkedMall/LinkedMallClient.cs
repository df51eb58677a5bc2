// 天猫分销开放接口（LinkedMall）的替身（stand-in）：替代对 LinkedMall 分销接口（行政区划、分销下单与出款、退款与退货物流、账单、商品与类目）的 HTTP 调用。
// 不向 BaseUrl 发送任何请求：在进程内作答，记住交给它的分销订单、退款与退货运单，答复自己生成的编号与状态；
// 行政区划只是项目交来的订单地址里的省、市、县（根 code 为 "1"），商品与类目只是项目转交的商品变更通知里的商品，账单由已确认出款的订单算出。
// 出款只答处理中：出款结果只由项目自己的回写接口（同步分销状态）写入。
using System.Collections.Concurrent;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LinkedMall;

/// <summary>LinkedMall 设置（appsettings.json 的 LinkedMall 节）</summary>
public class LinkedMallOptions
{
    /// <summary>接口地址</summary>
    public string? BaseUrl { get; set; }
}

/// <summary>行政区划</summary>
public record LmDivision(string DivisionCode, string DivisionName);

/// <summary>下单的一行：LM 商品、SKU、标题、图片、单价（元）、数量</summary>
public record LmOrderLine(string LmItemId, long SkuId, string ItemTitle, string? SkuName, string? ItemPic, decimal Price, int Number)
{
    /// <summary>子分销订单Id（下单时生成）</summary>
    public string SubDistributionOrderId { get; set; } = "";
}

/// <summary>分销订单（主单）</summary>
public class LmOrder
{
    public string MainDistributionOrderId { get; set; } = "";
    public string DistributionTradeId { get; set; } = "";
    public string OutTradeId { get; set; } = "";
    public string DivisionCode { get; set; } = "";
    public string RenderUrl { get; set; } = "";
    public List<LmOrderLine> Lines { get; set; } = [];
    public DateTime? DisburseTime { get; set; }
}

/// <summary>目录中的 SKU（价格为分）</summary>
public class LmSku
{
    public long SkuId { get; set; }
    public string? SkuTitle { get; set; }
    public string? SkuPicUrl { get; set; }
    public long PriceCent { get; set; }
}

/// <summary>目录中的商品</summary>
public class LmItem
{
    public string LmItemId { get; set; } = "";
    public string? Title { get; set; }
    public string? MainPicUrl { get; set; }
    public List<string> Images { get; set; } = [];
    public long? CategoryId { get; set; }
    public string? CategoryName { get; set; }
    public bool OnShelf { get; set; }
    public List<LmSku> Skus { get; set; } = [];

    /// <summary>某 SKU（没有时加入）</summary>
    public LmSku Sku(long skuId)
    {
        lock (Skus)
        {
            if (Skus.FirstOrDefault(s => s.SkuId == skuId) is { } sku) return sku;
            Skus.Add(sku = new LmSku { SkuId = skuId });
            return sku;
        }
    }
}

/// <summary>退款（维权）单</summary>
public record LmRefund(long DisputeId, string SubDistributionOrderId, int Count, decimal Fee)
{
    public string State { get; set; } = LinkedMallClient.Processing;
    public string? CompanyCode { get; set; }
    public string? MailNo { get; set; }
}

/// <summary>LinkedMall 分销接口客户端（替身）</summary>
public class LinkedMallClient(LinkedMallOptions options)
{
    public const string Processing = "PROCESSING", Closed = "CLOSED", Root = "1";
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    private long seq = DateTime.Now.Ticks / 10000;
    private readonly ConcurrentDictionary<string, List<LmDivision>> divisions = new();
    private readonly ConcurrentDictionary<string, LmOrder> orders = new();
    private readonly ConcurrentDictionary<long, LmRefund> refunds = new();
    private readonly ConcurrentDictionary<string, LmItem> items = new();

    public LinkedMallOptions Options { get; } = options;

    /// <summary>通过父级 code 查询下级行政区划</summary>
    public Task<List<LmDivision>> QueryChildDivisionCodeByIdAsync(string code) =>
        Task.FromResult(divisions.TryGetValue(code, out var list) ? list.ToList() : []);

    /// <summary>创建分销订单（每行一个子单）：答主单、打款运单、子单的编号、收货地址的区划 code 与下单跳转地址</summary>
    public Task<LmOrder> CreateDistributionOrderAsync(string outTradeId, List<LmOrderLine> lines, params string?[] divisionNames)
    {
        var code = divisionNames.Where(n => !string.IsNullOrWhiteSpace(n)).Aggregate(Root, Division);
        lines.ForEach(l => l.SubDistributionOrderId = Next());
        var order = new LmOrder { MainDistributionOrderId = Next(), DistributionTradeId = Next(), OutTradeId = outTradeId, DivisionCode = code, Lines = lines };
        order.RenderUrl = $"{Options.BaseUrl}/distribution/render?distributionTradeId={order.DistributionTradeId}";
        return Task.FromResult(orders[order.DistributionTradeId] = order);
    }

    /// <summary>确认出款：答处理中（未知的运单答 null）</summary>
    public Task<string?> ConfirmDisburse4DistributionAsync(string distributionTradeId)
    {
        if (!orders.TryGetValue(distributionTradeId, out var order)) return Task.FromResult<string?>(null);
        order.DisburseTime ??= DateTime.Now;
        return Task.FromResult<string?>(Processing);
    }

    /// <summary>申请退款：答售后（维权）Id</summary>
    public Task<long> ApplyRefund4DistributionAsync(string subDistributionOrderId, int count, decimal fee)
    {
        var refund = new LmRefund(long.Parse(Next()), subDistributionOrderId, count, fee);
        return Task.FromResult((refunds[refund.DisputeId] = refund).DisputeId);
    }

    /// <summary>取消退款：答关闭</summary>
    public Task<string?> CancelRefund4DistributionAsync(long disputeId) => Task.FromResult(Refund(disputeId, r => r.State = Closed));

    /// <summary>提交退货物流：答处理中</summary>
    public Task<string?> SubmitReturnGoodLogistics4DistributionAsync(long disputeId, string companyCode, string mailNo) =>
        Task.FromResult(Refund(disputeId, r => (r.CompanyCode, r.MailNo) = (companyCode, mailNo)));

    /// <summary>分销账单明细：已确认出款订单的每个子单一行（JSON），账期为出款月份（yyyyMM），账单Id 为 B+账期</summary>
    public Task<(int Total, List<string> Lines)> QueryDistributionBillDetailAsync(string? billId, string? billPeriod, int skip, int take)
    {
        var lines = orders.Values.Where(o => o.DisburseTime != null).OrderBy(o => o.DisburseTime)
            .SelectMany(o => o.Lines.Select(l => (Period: $"{o.DisburseTime:yyyyMM}", o, l)))
            .Where(x => (billId == null || $"B{x.Period}" == billId) && (billPeriod == null || x.Period == billPeriod))
            .Select(x => JsonSerializer.Serialize(new
            {
                billId = $"B{x.Period}", billPeriod = x.Period, x.o.DistributionTradeId, x.o.MainDistributionOrderId, x.l.SubDistributionOrderId,
                x.l.ItemTitle, x.l.SkuName, x.l.Number, amount = x.l.Price * x.l.Number
            }, Json)).ToList();
        return Task.FromResult((lines.Count, lines.Skip(skip).Take(take).ToList()));
    }

    /// <summary>分销商品分页（不走缓存）：按关键字（标题）、上下架、类目筛选</summary>
    public Task<(int Total, List<LmItem> Items)> ListDistributionItemWithoutCacheAsync(string? keyWord, bool? onShelf, long? categoryId, int skip, int take)
    {
        var list = items.Values.Where(i => (keyWord == null || i.Title?.Contains(keyWord) == true) && (onShelf == null || i.OnShelf == onShelf)
            && (categoryId == null || i.CategoryId == categoryId)).OrderBy(i => i.LmItemId).ToList();
        return Task.FromResult((list.Count, list.Skip(skip).Take(take).ToList()));
    }

    /// <summary>类目列表：目录中商品的类目</summary>
    public Task<List<LmCategory>> GetMallCategoryListAsync() => Task.FromResult(items.Values.Where(i => i.CategoryId != null)
        .Select(i => new LmCategory(i.CategoryId!.Value, i.CategoryName)).Distinct().OrderBy(c => c.CategoryId).ToList());

    /// <summary>商品详情（不在目录中答 null）</summary>
    public Task<LmItem?> QueryItemDetailAsync(string lmItemId) => Task.FromResult(items.GetValueOrDefault(lmItemId));

    /// <summary>项目转交的商品变更通知所说的商品（没有时加入目录），由调用方按通知改动</summary>
    public LmItem ItemChanged(string lmItemId) => items.GetOrAdd(lmItemId, id => new LmItem { LmItemId = id });

    private string Next() => Interlocked.Increment(ref seq).ToString();

    private string Division(string parent, string? name)
    {
        var list = divisions.GetOrAdd(parent, _ => []);
        lock (list)
        {
            if (list.FirstOrDefault(d => d.DivisionName == name) is { } d) return d.DivisionCode;
            list.Add(d = new LmDivision($"{parent}{list.Count + 1:D2}", name!));
            return d.DivisionCode;
        }
    }

    private string? Refund(long disputeId, Action<LmRefund> change)
    {
        if (!refunds.TryGetValue(disputeId, out var r)) return null;
        change(r);
        return r.State;
    }
}

/// <summary>类目</summary>
public record LmCategory(long CategoryId, string? CategoryName);
