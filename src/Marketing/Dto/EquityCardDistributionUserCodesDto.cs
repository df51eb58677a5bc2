/*
 * Serializable transfer shape for a user's code and status. It derives from ABP's non-generic
 * EntityDto, so it has no Id property of its own.
 */
using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    [Serializable]
    public class EquityCardDistributionUserCodesDto : EntityDto
    {
        public Guid UserId { get; set; }
        public string Code { get; set; }

        public Status Status { get; set; }
    }
}
