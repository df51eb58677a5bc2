/*
 * Paging request for points mall goods. Site and channel codes are both required and must be 3 to
 * 50 characters long, so a two-character code such as "ab" is rejected and a null or empty one
 * fails Required. The category id and each points bound are optional and may be left null on their
 * own. Keyword defaults to an empty string and is capped at 100 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.PointsMall
{
    public class GetPointsMallGoodsPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")] // 最大50个字符
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] // 最小3个字符
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")] // 最大50个字符
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] // 最小3个字符
        public string ChannelCode { get; set; }

        /// <summary>
        /// 标签分类Id
        /// </summary>
        public Guid? CategoryId { get; set; }

        /// <summary>
        /// 积分筛选起始
        /// </summary>
        public int? StartPoints { get; set; }

        /// <summary>
        /// 积分筛选结束
        /// </summary>
        public int? EndPoints { get; set; }

        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")] // 最大100个字符
        public string Keyword { get; set; } = string.Empty;
    }
}
