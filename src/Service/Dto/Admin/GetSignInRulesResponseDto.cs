using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// One sign-in rule as returned to admin. SignInPrizeConfig is never null when first built, so
    /// callers can read SignInPrizes directly.
    /// </summary>
    public class GetSignInRulesResponseDto
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 签到名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 签到简介
        /// </summary>
        public string Synopsis { get; set; }
        /// <summary>
        /// 签到天数
        /// </summary>
        public int Days { get; set; }
        /// <summary>
        /// 排序(数字越小越靠前)
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 是否循环
        /// </summary>
        public bool IsLoop { get; set; }

        /// <summary>
        /// 签到奖品配置（签到天数获取的奖品配置）
        /// </summary>
        public SignInPrizeConfig SignInPrizeConfig { get; set; } = new SignInPrizeConfig();
    }

    /// <summary>
    /// Holds the prize list. It is shared by the request and response DTOs, so a change here alters
    /// both.
    /// </summary>
    public class SignInPrizeConfig
    {
        /// <summary>
        /// 签到奖励
        /// </summary>
        public List<SignInPrize> SignInPrizes { get; set; } = new List<SignInPrize>();
    }

    /// <summary>
    /// One prize entry: a type and a count. Count must be 0 or more. Values not defined in
    /// SignInPrizeType fail validation.
    /// </summary>
    public class SignInPrize
    {
        /// <summary>
        /// 签到奖品类型
        /// </summary>
        [EnumDataType(typeof(SignInPrizeType), ErrorMessage = "未知类型")]
        public SignInPrizeType Prize { get; set; }

        /// <summary>
        /// 获取奖励数量（签到奖品类型对应的数量）
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Count { get; set; }
    }
}
