using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销更新状态 
    /// </summary>
    public class ShopMarketingStatusUpdateDto
    {
        /// <summary>
        /// 状态
        /// </summary>

        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(XTime.Enum.Status), ErrorMessage = "未知类型")]
        public XTime.Enum.Status Status {  get; set; }
    }
}
