/*
 * Input for redeeming an equity card by mobile number. The regex already limits a valid mobile to
 * 11 characters, so MaxLength(20) is never the rule that fails.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardExchangeRequestDto
    {
        /// <summary>
        /// 权益卡ID
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid EquityCardId { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [RegularExpression(@"^1[3456789]\d{9}$", ErrorMessage = "{0}格式不正确")]
        [MaxLength(20)]
        public string Mobile { get; set; }

        /// <summary>
        /// No attribute validates the verification code.
        /// </summary>
        public string VerificationCode { get; set; }
    }
}
