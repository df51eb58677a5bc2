/*
 * Status change request for an activity page; the status must be a defined member of the Status
 * enum.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class UpdateShopActivityPageStatusRequestDto
    {
        /// <summary>
        /// 状态
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public Status Status { get; set; }
    }
}
