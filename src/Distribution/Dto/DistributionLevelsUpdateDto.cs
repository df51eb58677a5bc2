/*
 * Serializable update payload for a distribution level, with the same fields as
 * DistributionLevelsCreateDto and no Id of its own.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    [Serializable]
    public class DistributionLevelsUpdateDto
    {
        public Guid SiteId { get; set; }

        public string SiteCode { get; set; }

        public string Name { get; set; }

        public string Synopsis { get; set; }

        public bool IsDefault { get; set; }

        public string ICO { get; set; }

        public string CardBackGroundColor { get; set; }

        public string CardBackGroundImage { get; set; }

        /// <summary>
        /// Config stays a string, matching the create and read shapes.
        /// </summary>
        public string Config { get; set; }

        public int Sort { get; set; }

        public bool IsDeleted { get; set; }
    }
}
