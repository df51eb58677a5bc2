/*
 * Reply to a status change, carrying one success flag.
 */
namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    public class UpdateShopPointsMallActivityStatusResponseDto
    {
        /// <summary>
        /// 成功
        /// </summary>
        public bool Result { get; set; }
    }
}
