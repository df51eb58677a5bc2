/*
 * Tells the caller whether deleting a supplier succeeded.
 */
namespace QuaviNia.XTime.Shop.Supplier.Dto.Admin
{
    public class DeleteSupplierResponseDto
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Result { get; set; }
    }
}
