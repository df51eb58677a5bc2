/*
 * Request and response pair for creating a distribution group. The request's attributes check
 * presence and length before use, and the response reports one Boolean Result flag.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsCreateRequestDto
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid SiteId { get; set; }

        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// MaxLength attributes without an ErrorMessage fall back to the framework's default
        /// message.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200)]
        public string Name { get; set; }
        [MaxLength(500)]
        public string? Synopsis { get; set; }
        [MaxLength(50)]
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Code { get; set; }
        public int Sort { get; set; } = 0;

        /// <summary>
        /// Status defaults to Enable when omitted, and any value that matches no defined member is
        /// rejected.
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        public Status Status { get; set; } = Status.Enable;
    }

    public class EquityCardDistributionGroupsCreateResponseDto
    {
        public bool Result { get; set; }
    }
}
