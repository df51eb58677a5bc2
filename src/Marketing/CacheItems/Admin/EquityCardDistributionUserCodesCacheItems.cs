/*
 * Cache entry linking a user to an equity-card distribution code and a status, marked
 * Serializable.
 */
using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Caching;
using QuaviNia.XTime.Enum;
namespace QuaviNia.XTime.Shop.Marketing.CacheItems.Admin
{
    [Serializable]
    [CacheName("EquityCardDistributionUserCodes")]
    public class EquityCardDistributionUserCodesCacheItems : EntityDto
    {
        public Guid UserId { get; set; }
        public string? Code { get; set; }
        public Status Status { get; set; }
    }
}
