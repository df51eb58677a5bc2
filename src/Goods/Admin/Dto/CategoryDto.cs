using System;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 商品分类
    /// </summary>
    [Serializable]
    public class CategoryDto
    {
        /// <summary>
        /// 分类ID
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// A string, unlike the Guid Id, so it must be parsed before comparing with Id.
        /// </summary>
        public string ParentId { get; set; }
    }
}
