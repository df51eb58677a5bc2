using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销配置分页查询响应 
    /// </summary>
    [Serializable]
    public class ShopMarketingConfigPageResponseDto
    {
        /// <summary>
        /// Marketing config id. Config is typed as object, so this class does not fix its shape.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public object Config { get; set; }
    }
}
