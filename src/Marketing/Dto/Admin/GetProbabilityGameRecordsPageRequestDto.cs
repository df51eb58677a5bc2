/*
 * Paged filter for one probability game's records within a site. SiteCode and ProbabilityGameId
 * are required; prize, win state and time range are optional.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetProbabilityGameRecordsPageRequestDto : PagingBase
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid ProbabilityGameId { get; set; }

        public Guid? ProbabilityGamePrizesId { get; set; }

        /// <summary>
        /// A null IsWin passes EnumDataType; only a non-null value must be a defined IsWin member.
        /// </summary>
        [EnumDataType(typeof(IsWin), ErrorMessage = "未知类型")]
        public IsWin? IsWin { get; set; }

        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
