/*
 * Tells the caller whether updating an invoice title succeeded.
 */
namespace QuaviNia.XTime.Shop.User.Dto
{
    public class UpdateUserInvoiceTitleResponseDto
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Result { get; set; }
    }
}
