using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销配置更新 
    /// </summary>
    [Serializable]
    public class ShopMarketingConfigUpdateDto
    {
        /// <summary>
        /// 营销类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ShopMarketingType), ErrorMessage = "未知类型")]
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public object Config { get; set; }
    }
}
