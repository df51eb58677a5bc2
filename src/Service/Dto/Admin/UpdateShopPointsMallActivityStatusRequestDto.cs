/*
 * Body that sets only an activity's status; [EnumDataType] rejects integers that are not defined
 * members of Status.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    public class UpdateShopPointsMallActivityStatusRequestDto
    {
        /// <summary>
        /// 状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        public Status Status { get; set; }
    }
}
