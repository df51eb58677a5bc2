/*
 * Holds only a user Guid, so one instance identifies one user.
 */
using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardDistributionUserCodesKey
    {
        /// <summary>
        /// 会员Id
        /// </summary>
        public Guid UserId { get; set; }
    }
}
