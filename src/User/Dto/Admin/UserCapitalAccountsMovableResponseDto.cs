/*
 * Response holding a single decimal Capital value for admin callers.
 */
namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    public class UserCapitalAccountsMovableResponseDto
    {
        public decimal Capital { get; set; }
    }
}
