/*
 * Shapes one paged entry for a total order: its number, amount, statuses, points, creation time,
 * shipping address and group-buy details, plus a list of the sub-orders it holds. Each
 * ShopOrderInfoDto repeats the amount, statuses, points and type for one sub-order and nests that
 * sub-order's goods.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 总订单分页
/// </summary>
public class TotalOrdersPageResponseDto
{
    /// <summary>
    /// 主键
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单号
    /// </summary>
    public string TotalOrderNo { get; set; }

    /// <summary>
    /// 合计支付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// After-sale state at total-order level; each ShopOrderInfoDto in ShopOrder carries its own.
    /// </summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    public OrderStatus Status { get; set; }

    /// <summary>
    /// Points for the whole total order, kept apart from each sub-order's own UsedPoints.
    /// </summary>
    public int UsedPoints { get; set; }

    /// <summary>
    /// 下单时间
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// SKU订单
    /// </summary>
    public List<ShopOrderInfoDto> ShopOrder { get; set; }

    public ShopOrderAddress ShopOrderAddress { get; set; }

    /// <summary>
    /// 拼团活动活动Id
    /// </summary>
    public Guid? GroupBuyId { get; set; }

    /// <summary>
    /// 拼团剩余人数
    /// </summary>
    public int? GroupBuyRemainderCount { get; set; }

    /// <summary>
    /// 订单类型
    /// </summary>
    public OrderType Type { get; set; }
}

/// <summary>
/// One sub-order entry in TotalOrdersPageResponseDto.ShopOrder.
/// </summary>
public class ShopOrderInfoDto
{
    public Guid Id { get; set; }

    public string OrderNo { get; set; }

    public decimal TotalPayMoney { get; set; }

    public AfterSaleStatus AfterSaleStatus { get; set; }

    public OrderStatus Status { get; set; }

    public string Message { get; set; }

    public string Remark { get; set; }

    public int UsedPoints { get; set; }

    public OrderType Type { get; set; }

    public List<ShopOrderGoodsDto> ShopOrderGoods { get; set; }
}
