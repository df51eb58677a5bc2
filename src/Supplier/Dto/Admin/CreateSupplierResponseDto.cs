/*
 * Tells the caller whether creating a supplier succeeded.
 */
namespace QuaviNia.XTime.Shop.Supplier.Dto.Admin
{
    public class CreateSupplierResponseDto
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Result { get; set; }
    }
}
