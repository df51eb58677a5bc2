/*
 * Input for updating an exchange record. It has the fields of the create input except the site
 * code, and it uses the same 11-digit mobile pattern with Required on the mobile, card id and
 * inviter id. BuyDate may stay null, and PayAmount has no range check, so zero or negative amounts
 * pass validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// 参数
    /// </summary>
    public class EquityCardExchangeUpdateDto
    {
        /// <summary>
        /// UserName is optional and unvalidated.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [RegularExpression(@"^1[3456789]\d{9}$", ErrorMessage = "{0}格式不正确")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Mobile { get; set; }

        /// <summary>
        /// 权益卡Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid EquityCardId { get; set; }

        /// <summary>
        /// 邀请人Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid InviterId { get; set; }

        /// <summary>
        /// 购买时间
        /// </summary>
        public DateTime? BuyDate { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmount { get; set; }
    }
}
