/*
 * Identifies one points mall item by its activity id and activity goods id; both are plain Guids,
 * so an omitted value binds as Guid.Empty.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.PointsMall
{
    public class GetPointsMallGoodsRequestDto
    {
        /// <summary>
        /// 积分活动Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid ActivityId { get; set; }

        /// <summary>
        /// 积分活动商品Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid ActivityGoodsId { get; set; }
    }
}
