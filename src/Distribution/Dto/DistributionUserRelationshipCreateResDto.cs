/*
 * Serializable response holding one boolean Result for relationship creation.
 */
using System;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    [Serializable]
    public class DistributionUserRelationshipCreateResponseDto
    {
        public bool Result { get; set; }
    }
}
