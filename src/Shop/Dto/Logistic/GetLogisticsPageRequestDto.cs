/*
 * Paging request for the logistics company list: the site code must be 3 to 50 characters, and the
 * keyword defaults to an empty string, so an omitted value passes its 100-character limit.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.Logistic
{
    public class GetLogisticsPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")] // 最大50个字符
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] // 最小3个字符
        public string SiteCode { get; set; }

        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")] // 最大100个字符
        public string Keyword { get; set; } = string.Empty;
    }
}
