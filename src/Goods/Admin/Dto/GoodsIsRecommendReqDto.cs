/*
 * Request body carrying the recommended flag to set on a goods item.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    public class GoodsIsRecommendRequestDto
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        public bool IsRecommend { get; set; }
    }
}
