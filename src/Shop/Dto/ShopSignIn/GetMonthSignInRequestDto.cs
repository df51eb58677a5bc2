using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    /// <summary>
    /// 月签到
    /// </summary>
    public class GetMonthSignInRequestDto
    {
        /// <summary>
        /// 站点code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }
        /// <summary>
        /// 签到月份
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime SignTime { get; set; }


    }
}
