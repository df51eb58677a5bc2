using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    public class GoodsGiftPageResponseDto
    {
        /// <summary>
        /// Gift id. Type says what kind of record the gift is, for example 1 for a distribution
        /// level.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 赠品类型:1-分销等级
        /// </summary>
        public GoodsGiftType Type { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 介绍
        /// </summary>
        public string Introduction { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumb { get; set; }
    }
}
