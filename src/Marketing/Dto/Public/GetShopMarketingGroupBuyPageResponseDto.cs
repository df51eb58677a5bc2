/*
 * One group-buy row holding its Id, the RemainderNumber and GroupNumber counts, a GroupUser Guid,
 * a UserName and an optional Avatar.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    public class GetShopMarketingGroupBuyPageResponseDto
    {
        public Guid Id { get; set; }

        public int RemainderNumber { get; set; }

        public int GroupNumber { get; set; }

        public Guid GroupUser { get; set; }
                
        public string UserName { get; set; }

        public string? Avatar { get; set; }
    }
}
