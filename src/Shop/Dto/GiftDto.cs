using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Gift entry. Introduction is capped at 500 characters with the default error text; Count and
    /// Price carry no range attribute, so zero passes validation.
    /// </summary>
    public class GiftDto
    {
        /// <summary>
        /// id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 赠品类型
        /// </summary>
        public GoodsGiftType Type { get; set; }

        /// <summary>
        /// 赠品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 赠品说明
        /// </summary>
        [MaxLength(500)]
        public string Introduction { get; set; }

        /// <summary>
        /// 赠品缩略图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 赠品数量
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 赠品价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

    }
}
