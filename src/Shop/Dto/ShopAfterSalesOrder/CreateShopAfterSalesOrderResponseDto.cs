namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Result stays false unless the handler sets it to true.
    /// </summary>
    public class CreateShopAfterSalesOrderResponseDto
    {
        /// <summary>
        /// 结果 true 成功 false 失败
        /// </summary>
        public bool Result { get; set; }
    }
}
