/*
 * Reply to a sign-in rules request, carrying one success flag.
 */
namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    public class SignInRulesResponseDto
    {
        /// <summary>
        /// 成功
        /// </summary>
        public bool Result { get; set; }
    }
}
