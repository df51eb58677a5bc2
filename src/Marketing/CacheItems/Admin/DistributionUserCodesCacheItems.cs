/*
 * Cache entry linking a user to a code and a status, stored under the cache name
 * DistributionUserCodes.
 */
using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Caching;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.CacheItems.Admin
{
    [CacheName("DistributionUserCodes")]
    public class DistributionUserCodesCacheItems : EntityDto
    {
        public Guid UserId { get; set; }
        public string? Code { get; set; }
        public Status Status { get; set; }
    }
}
