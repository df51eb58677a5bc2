/*
 * Detailed public view of one group buy. It carries the paged row's counts and user fields plus
 * IsAssembleGroup, creation and end times, a status and the joined orders. Each
 * ShopMarketingGroupBuyOrderDto holds only a user's Id, name and optional avatar.
 */
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    public class GetShopMarketingGroupBuyResponseDto
    {
        public Guid Id { get; set; }

        public int RemainderNumber { get; set; }
        
        public int GroupNumber { get; set; }
        public Guid GroupUser { get; set; }

        public string UserName { get; set; }
        
        public string? Avatar { get; set; }

        public bool IsAssembleGroup { get; set; }

        public DateTime CreateTime { get; set; }
        
        public DateTime EndTime { get; set; }

        public ShopMarketingGroupBuyStatus Status { get; set; }

        /// <summary>
        /// This list has no initialiser, so it stays null unless it is assigned.
        /// </summary>
        public List<ShopMarketingGroupBuyOrderDto> GroupBuyOrders { get; set; }
    }
    
    public class ShopMarketingGroupBuyOrderDto
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string? Avatar { get; set; }
    }
}
