/*
 * Tells the caller whether changing the default flag succeeded.
 */
namespace QuaviNia.XTime.Shop.User.Dto
{
    public class UserInvoiceTitleIsDefaultResponseDto
    {
        /// <summary>
        /// 结果
        /// </summary>
        public bool Result { get; set; }
    }
}
