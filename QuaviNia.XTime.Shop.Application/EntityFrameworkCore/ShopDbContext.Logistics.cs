using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public DbSet<ShopLogisticsCompany> ShopLogisticsCompanies => Set<ShopLogisticsCompany>();

    /// <summary>
    /// 订单商品评价
    /// </summary>
    public DbSet<ShopOrderGoodsReview> ShopOrderGoodsReviews => Set<ShopOrderGoodsReview>();
}
