using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Type, CategoryId and Status are not nullable. When omitted they bind to 0 and Guid.Empty, so
    /// a missing value cannot be told apart from the zero value. Only SiteCode is Required here,
    /// unlike the gift paging request.
    /// </summary>
    public class GoodsPageRequestDto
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
        /// 商品类型
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 关联分类
        /// </summary>
        public Guid CategoryId { get; set; }

        /// <summary>
        /// 商品状态
        /// </summary>
        public GoodsStatus Status { get; set; }

        /// <summary>
        /// 渠道code
        /// </summary>
        public string ChannelCode { get; set; }

        /// <summary>
        /// 站点Code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }
    }
}
