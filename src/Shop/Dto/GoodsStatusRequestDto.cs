/*
 * Wraps a single GoodsStatus value as a request; it carries no goods id.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class GoodsStatusRequestDto
    {
        /// <summary>
        /// 商品状态
        /// </summary>
        public GoodsStatus Status { get; set; }
    }
}
