/*
 * One row of a paged level listing, keyed by the inherited Guid Id. Config stays a raw string
 * here, while the detail response exposes it as DistributionLevelConfigDto.
 */
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionLevelsPageResponseDto:EntityDto<Guid>
    {
        public string Name { get; set; }

        public string Synopsis { get; set; }

        public bool IsDefault { get; set; }

        public string ICO { get; set; }

        public string CardBackGroundColor { get; set; }
        public string CardBackGroundImage { get; set; }

        public string Config { get; set; }

        public int Sort { get; set; }
    }
}
