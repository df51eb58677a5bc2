using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Keyword defaults to empty, and paging defaults to page 1 with 10 rows. Nothing here bounds
    /// PageIndex or PageSize, so zero or negative values pass through.
    /// </summary>
    public class GoodsGiftPageRequestDto
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword { get; set; } = string.Empty;

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; } = 10;

        /// <summary>
        /// 渠道code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }
    }
}
