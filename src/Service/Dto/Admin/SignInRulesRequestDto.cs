/*
 * Carries the sign-in rules submitted for one store, as a list of SignInRulesDto entries, each
 * giving a rule's name, day count, order, looping flag and prize configuration. The prize types
 * SignInPrizeConfig and SignInPrize are shared with GetSignInRulesResponseDto.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// SignInRules has no initializer, so a body without the list leaves it null and [Required]
    /// fails.
    /// </summary>
    public class SignInRulesRequestDto
    {
        /// <summary>
        /// 门店编号(唯一)
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 签到集合
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<SignInRulesDto> SignInRules { get; set; }
    }

    /// <summary>
    /// Synopsis defaults to an empty string and Sort to 0, so both may be omitted;
    /// SignInPrizeConfig has no default, so a rule without one fails [Required]. Each SignInPrize
    /// inside limits Count to 0 or more.
    /// </summary>
    public class SignInRulesDto
    {
        /// <summary>
        /// 签到名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }
        /// <summary>
        /// 签到简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; } = string.Empty;
        /// <summary>
        /// 签到天数
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Days { get; set; }
        /// <summary>
        /// 排序(数字越小越靠前)
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 是否循环
        /// </summary>
        public bool IsLoop { get; set; } = false;

        /// <summary>
        /// 签到奖品配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public SignInPrizeConfig SignInPrizeConfig { get; set; }
    }
}
