/*
 * Tells the caller whether deleting an invoice title succeeded.
 */
namespace QuaviNia.XTime.Shop.User.Dto
{
    public class DeleteUserInvoiceTitleResponseDto
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Result { get; set; }
    }
}
