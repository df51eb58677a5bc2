/*
 * Admin request for creating a probability game together with its prize entries, checked by data
 * annotations before use. The outer type holds the site, type, date range, join rules, sharing
 * text, a nested Config and a list of ProbabilityGamePrizesDto rows, and each prize row carries
 * its own attributes. In every message, {0} becomes the property's name and {1} and {2} become the
 * attribute's limits.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class CreateProbabilityGamesRequestDto
    {
        /// <summary>
        /// SiteCode must be 3 to 50 characters long, so "ab" fails MinLength and 51 characters fail
        /// MaxLength.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// Optional, and it defaults to an empty string, so it is not null when left out of the
        /// payload.
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// EnumDataType rejects a numeric value that matches no defined member of
        /// ProbabilityGameType.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ProbabilityGameType), ErrorMessage = "未知类型")]
        public ProbabilityGameType Type { get; set; }
        
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime StartDate { get; set; }
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime EndDate { get; set; }
        
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ProbabilityGamesJoinType), ErrorMessage = "未知类型")]
        public ProbabilityGamesJoinType JoinType { get; set; }
    
        /// <summary>
        /// Range(0, int.MaxValue) accepts zero and rejects any negative value. The same bounds
        /// apply to JoinLimitTime, TotalJoinLimitTime and WinCount below.
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int DeductionPointCount { get; set; } = 0;
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; } = string.Empty;
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int JoinLimitTime { get; set; } = 0;
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int TotalJoinLimitTime { get; set; } = 0;
        /// <summary>
        /// It starts as an empty config object, so Required fails only when a client sends an
        /// explicit null.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public ProbabilityGamesConfigDto? Config { get; set; } = new ProbabilityGamesConfigDto();
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int WinCount { get; set; } = 0;
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Rules { get; set; } = string.Empty;
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ShareTitle { get; set; } = string.Empty;
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ShareDescription { get; set; } = string.Empty;
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ThumbImg { get; set; } = string.Empty;
        /// <summary>
        /// Required checks only for null, so an empty prize list passes, and the default here is an
        /// empty list.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<ProbabilityGamePrizesDto> ProbabilityGamePrizes { get; set; } = new List<ProbabilityGamePrizesDto>();
    }

    /// <summary>
    /// One prize entry of the game. RelateId defaults to Guid.Empty and Thumb and RelatedName
    /// default to empty strings, so all three may be left out.
    /// </summary>
    public class ProbabilityGamePrizesDto
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(PrizeType), ErrorMessage = "未知类型")]
        public PrizeType Type { get; set; }
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; set; } = string.Empty;
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int PointCount { get; set; }
        public float Capital { get; set; }
        public Guid RelateId { get; set; } = Guid.Empty;
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string RelatedName { get; set; } = string.Empty;
        /// <summary>
        /// Count must be zero or more. For example, -1 fails with a message naming the bounds 0 and
        /// int.MaxValue.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Count { get; set; }
        [Required(ErrorMessage = "{0}不能为空。")]
        public float Rate { get; set; }
    }
}
