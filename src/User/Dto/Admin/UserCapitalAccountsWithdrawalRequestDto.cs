/*
 * Input for a withdrawal against a member's capital account. It names the user, site and client,
 * gives the amount and the sum to freeze, and sets the kind of account change, capital type and
 * withdrawal type. FromAudit starts false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    /// <summary>
    /// 给会员 体现
    /// </summary>
    public class UserCapitalAccountsWithdrawalRequestDto
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        [Required]
        public Guid UserId { get; set; }

        /// <summary>
        /// UserWithdrawalId is the only optional identifier and has no attribute, so null passes.
        /// Required cannot fail on UserId, Amount, FrozenCapital or the enum members, because value
        /// types are never null. Only SiteCode and ClientId are rejected when null, empty or
        /// whitespace. MovableType carries no EnumDataType check, unlike Type and WithdrawalType,
        /// and Amount carries no Range.
        /// </summary>
        public Guid? UserWithdrawalId { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 客户端Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ClientId { get; set; }

        /// <summary>
        /// 提现金额
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public decimal Amount { get; set; }

        /// <summary>
        /// 应该冻结并扣除金额
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public decimal FrozenCapital { get; set; }

        /// <summary>
        /// 账户操作类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public UserCapitalAccountMovableType MovableType { get; set; }

        /// <summary>
        /// 资金类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(CapitalType), ErrorMessage = "未知类型")]
        public CapitalType Type { get; set; }

        /// <summary>
        /// 提现类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(WithdrawalType), ErrorMessage = "未知类型")]
        public WithdrawalType WithdrawalType { get; set; }

        /// <summary>
        /// 来自审核
        /// </summary>
        public bool FromAudit { get; set; } = false;
    }
}
