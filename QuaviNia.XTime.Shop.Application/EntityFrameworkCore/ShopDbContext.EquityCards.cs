using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 权益卡
    /// </summary>
    public DbSet<EquityCard> EquityCards => Set<EquityCard>();

    /// <summary>
    /// 权益卡记录（会员持有的权益卡）
    /// </summary>
    public DbSet<EquityCardRecord> EquityCardRecords => Set<EquityCardRecord>();

    /// <summary>
    /// 权益卡兑换（兑换码）
    /// </summary>
    public DbSet<EquityCardExchange> EquityCardExchanges => Set<EquityCardExchange>();
}
