using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 商品赠品信息
    /// </summary>
    public class GiftDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 赠品类型,由GoodsGiftType枚举规定
        /// </summary>
        [EnumDataType(typeof(Enum.GoodsGiftType), ErrorMessage = "未知类型")]
        public Enum.GoodsGiftType Type { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 介绍
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Introduction { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; set; }

        /// <summary>
        /// 赠品数量
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Count { get; set; }

        /// <summary>
        /// 排序值
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; }
    }
}
