using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    /// <summary>
    /// Counters start at 0 and IsSign at false, so an unfilled response looks like a user with no
    /// sign-in history. SignInRules has no initialiser and stays null until assigned.
    /// </summary>
    public class GetSignInfoResponseDto
    {
        /// <summary>
        /// 总积分数
        /// </summary>
        public int TotalPoints { get; set; } = 0;
        /// <summary>
        /// 补签卡的数量
        /// </summary>
        public int SupplementCards { get; set; } = 0;
        /// <summary>
        /// 连续签到数
        /// </summary>
        public int ContinueCount { get; set; } = 0;


        /// <summary>
        /// 将过期积分
        /// </summary>
        public int WillExpiredPoint { get; set; } = 0;
        /// <summary>
        /// 是否已签到
        /// </summary>
        public bool IsSign { get; set; } = false;

   
        /// <summary>
        /// 签到规则列表
        /// </summary>
        public List<SignInRules> SignInRules { get; set; }
    }

    /// <summary>
    /// One sign-in rule. SignInPrizeConfig has no initialiser and may be null.
    /// </summary>
    public class SignInRules
    {
        /// <summary>
        /// 规则名称
        /// </summary>
        public string Name {get;set;}
        /// <summary>
        /// 描述
        /// </summary>
        public string Synopsis { get; set; }
        /// <summary>
        /// 签到天数
        /// </summary>
        public int Days { get; set; }
        /// <summary>
        /// 奖励
        /// </summary>
        public SignInPrizeConfigDto SignInPrizeConfig { get; set; }
        /// <summary>
        /// 是否循环
        /// </summary>
        public bool IsLoop { get; set; }

    }

    /// <summary>
    /// 签到
    /// </summary>
    public class SignInPrizeConfigDto
    {

        /// <summary>
        /// 签到奖品
        /// </summary>
        public List<SignInPrize> SignInPrizes { get; set; }
    }

    public class SignInPrize
    {
        /// <summary>
        /// Kind of prize; Count gives how many of it are granted.
        /// </summary>
        public SignInPrizeType Prize { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
    }
}
