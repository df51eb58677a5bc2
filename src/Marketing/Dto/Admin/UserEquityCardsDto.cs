/*
 * Row pairing a user with an equity card, its validity window, a remark and a creation date.
 */
using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class UserEquityCardsDto
    {
        public Guid UserId { get; set; }
        public string? UserName { get; set; }
        public Guid EquityCardId { get; set; }
        public string? EquityCardName { get; set; }
        /// <summary>
        /// Start and end bound the card's validity for this user.
        /// </summary>
        public DateTime ValidityStartTime { get; set; }
        public DateTime ValidityEndTime { get; set; }
        public string? Remark { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
