/*
 * Marketing totals per ID: participating users, orders and order money, each starting at zero.
 * TotalOrderMoney reads and writes its backing field unchanged.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetMarketingDataResponseDto
    {
        public Guid Id { get; set; }
        public int TotalUser { get; set; } = 0; // 参与用户
        public int TotalOrder { get; set; } = 0; // 总订单
        private decimal totalOrderMoney = 0; // 总金额
        public decimal TotalOrderMoney { get => totalOrderMoney; set => totalOrderMoney = value; }
    }
}
