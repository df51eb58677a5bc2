/*
 * Input for creating a promoter, with a required site code, a validated mobile number and a group
 * id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// The mobile pattern needs 11 digits: a leading 1, then 3 to 9, then nine more, so
    /// "13812345678" passes and "12812345678" fails. GroupId is nullable, so Required rejects a
    /// null group.
    /// </summary>
    public class EquityCardDistributionPromoterCreateDto
    {
        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [RegularExpression(@"^1[3456789]\d{9}$", ErrorMessage = "{0}格式不正确")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Mobile { get; set; }

        /// <summary>
        /// 分销员分组Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? GroupId { get; set; }
    }
}
