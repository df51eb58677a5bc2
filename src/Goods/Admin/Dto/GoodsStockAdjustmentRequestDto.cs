using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 商品库存调整请求DTO
    /// </summary>
    public class GoodsStockAdjustmentRequestDto
    {
        /// <summary>
        /// 调整类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(GoodsStockAdjustmentType), ErrorMessage = "未知类型")]
        public GoodsStockAdjustmentType Type { get; set; }

        /// <summary>
        /// 调整总数量
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int AdjustmentTotalCount { get; set; }

        /// <summary>
        /// SKU库存调整明细
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<GoodsSkuStockAdjustmentDto> SkuStockAdjustments { get; set; }
    }

    /// <summary>
    /// SKU库存调整
    /// </summary>
    public class GoodsSkuStockAdjustmentDto
    {
        /// <summary>
        /// SKU ID
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 调整数量
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int AdjustmentCount { get; set; }
    }
}
