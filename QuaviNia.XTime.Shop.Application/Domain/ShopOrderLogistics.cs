using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 子订单的运单（发货时填写，一个子订单可有多个）
/// </summary>
public class ShopOrderLogistics : Entity<Guid>
{
    /// <summary>子订单Id</summary>
    public Guid OrderId { get; set; }

    /// <summary>物流公司Id</summary>
    public Guid? LogisticsId { get; set; }

    /// <summary>运单号</summary>
    public string LogisticsNo { get; set; } = null!;

    /// <summary>填写时间</summary>
    public DateTime CreationTime { get; set; }
}
