/*
 * Detail view of a distribution level, keyed by the inherited Guid Id. Unlike the paged row, its
 * Config is a structured DistributionLevelConfigDto from the Distribution admin DTOs rather than a
 * string.
 */
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionLevelResponseDto: EntityDto<Guid>
    {
        public string Name { get; set; }

        public string Synopsis { get; set; }

        public bool IsDefault { get; set; }

        public string ICO { get; set; }

        public string CardBackGroundColor { get; set; }
        public string CardBackGroundImage { get; set; }

        public DistributionLevelConfigDto Config { get; set; }

        public int Sort { get; set; }
    }
}
