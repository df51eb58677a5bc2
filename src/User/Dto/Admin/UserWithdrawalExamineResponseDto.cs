/*
 * Tells the caller whether reviewing a withdrawal succeeded.
 */
namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    public class UserWithdrawalExamineResponseDto
    {
        /// <summary>
        /// 审核结果
        /// </summary>
        public bool Result { get; set; }
    }
}
