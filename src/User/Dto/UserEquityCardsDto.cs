using System;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// One equity card held by a user. ValidityStartTime and ValidityEndTime bound the period in
    /// which the card is valid. CreateDate is when the operation took place.
    /// </summary>
    public class UserEquityCardsDto
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 优惠券Id
        /// </summary>
        public Guid EquityCardId { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string EquityCardName { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime ValidityStartTime { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime ValidityEndTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
