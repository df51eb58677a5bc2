/*
 * Tells the caller whether creating an invoice title succeeded.
 */
namespace QuaviNia.XTime.Shop.User.Dto
{
    public class CreateUserInvoiceTitleResponseDto
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Result { get; set; }
    }
}
