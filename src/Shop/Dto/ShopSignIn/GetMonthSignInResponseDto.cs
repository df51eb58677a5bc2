/*
 * Pairs a SignInType with its time kept as text rather than a DateTime, so whoever fills it
 * chooses the format.
 */
using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    public class GetMonthSignInResponseDto
    {
        /// <summary>
        /// 类型
        /// </summary>
        public SignInType Type { get; set; }
        /// <summary>
        /// 签到或者漏签时间
        /// </summary>
        public string SignTime { get; set; }



    }
}
