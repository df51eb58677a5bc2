/*
 * Serializable input for updating a code entry, with the same three fields as the create shape.
 */
using System;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    [Serializable]
    public class EquityCardDistributionUserCodesUpdateDto
    {
        public Guid UserId { get; set; }
        public string Code { get; set; }

        public Status Status { get; set; }
    }
}
