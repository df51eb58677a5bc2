/*
 * One probability game record row: the user, the reward points and capital, whether they won, the
 * prize and related item, prize type, receive status, remark and creation time.
 */
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetProbabilityGameRecordsPageResponseDto
    {
        public Guid UserId { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string? UserName { get; set; }
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string? UserMobile { get; set; }

        public int RewardPointCount { get; set; }

        public float RewardCapital { get; set; }

        /// <summary>
        /// Here IsWin is a bool, unlike the nullable IsWin enum that the records request filters
        /// on.
        /// </summary>
        public bool IsWin { get; set; }

        public Guid PrizeId { get; set; }    
        public string? PrizeName { get; set; }
        public Guid? RelateId { get; set; }

        public string? RelatedName { get; set; }
        public PrizeType PrizeType { get; set; }
        public PrizeReceiveStatus Status { get; set; }
        public string Remark { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
