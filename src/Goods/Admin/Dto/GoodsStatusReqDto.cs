using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 设置商品状态请求DTO
    /// </summary>
    public class GoodsStatusRequestDto
    {
        /// <summary>
        /// 商品状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(GoodsStatus), ErrorMessage = "未知类型")]
        public GoodsStatus Status { get; set; }
    }
}
