/*
 * Read model of a distribution group, identified by the Guid Id inherited from ABP's EntityDto,
 * with its site, naming, sort order and status fields.
 */
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsDto:EntityDto<Guid>
    {
        public Guid SiteId { get; set; }
        public string SiteCode { get; set; }
        public string Name { get; set; }
        public string Synopsis { get; set; }
        public string Code { get; set; }
        public int  Sort { get; set; }
        public Status Status { get; set; }
    }
}
