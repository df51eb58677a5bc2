/*
 * Admin request for creating an activity page, checked by data annotations before use. SiteCode
 * and ChannelCode must each be 3 to 50 characters, Name and Code are required and length-limited,
 * and the page content arrives as a raw Config string.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class CreateShopActivityPageRequestDto
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Name { get; set; }

        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; set; } = string.Empty;

        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; } = string.Empty;

        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; set; }

        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only values by default. There is
        /// no length cap.
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Config { get; set; }

        /// <summary>
        /// Defaults to 0, and negative values fail the Range check.
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; } = 0;

        /// <summary>
        /// The fully qualified name selects the Status enum from the QuaviNia.XTime.Enum namespace.
        /// Values that match no defined member are rejected.
        /// </summary>
        [EnumDataType(typeof(QuaviNia.XTime.Enum.Status), ErrorMessage = "未知类型")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public QuaviNia.XTime.Enum.Status Status { get; set; }

        [EnumDataType(typeof(ActivityPageType), ErrorMessage = "未知类型")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public ActivityPageType Type { get; set; }
    }
}
