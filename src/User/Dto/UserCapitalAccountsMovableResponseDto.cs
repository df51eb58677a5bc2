/*
 * Response holding a single decimal Capital value for users.
 */
namespace QuaviNia.XTime.Shop.User.Dto
{
    public class UserCapitalAccountsMovableResponseDto
    {
        public decimal Capital { get; set; }
    }
}
