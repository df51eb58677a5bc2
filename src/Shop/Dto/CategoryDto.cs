using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Id is a Guid but ParentId is a string, so matching a parent to an Id needs a conversion.
    /// </summary>
    [Serializable]
    public class CategoryDto
    {
        /// <summary>
        /// id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 上级分类ID
        /// </summary>
        public string ParentId { get; set; }
    }
}
