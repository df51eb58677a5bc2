/*
 * Paging request for one user's friends under one equity card. Both ids are nullable, so Required
 * rejects a null card id or a null user id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardDistributionUserRelationshipFriendRequestDto : PagingBase
    {
        /// <summary>
        /// 权益卡ID
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? EquityCardId { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? UserId { get; set; }
    }
}
