using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 获取商品SKU请求DTO
    /// </summary>
    public class GoodsSkuPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }
        /// <summary>
        /// 渠道标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 分类ID
        /// </summary>
        public Guid? CategoryId { get; set; }

        /// <summary>
        /// 搜索关键字 根据商品名称或者编码模糊查询
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Keyword { get; set; }

    }
    /// <summary>
    /// 获取商品SKU响应DTO
    /// </summary>
    public class GoodsSkuPageResponseDto
    {
        /// <summary>
        /// SKU ID
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specifications { get; set; }

        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 市场价格
        /// </summary>
        public decimal MarketPrice { get; set; }

        /// <summary>
        /// 进货价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 缩略图图片路径
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 其他图片路径 多个以半角逗号相隔
        /// </summary>
        public string Images { get; set; }
 
		/// <summary>
		/// 商品信息
		/// </summary>
		public Marketing.Dto.Admin.MarketingGoodsDto GoodsInfo { get; set; } =
			new Marketing.Dto.Admin.MarketingGoodsDto();
	}
}
