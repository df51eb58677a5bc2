/*
 * Carries the review decision for a member withdrawal.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    /// <summary>
    /// Status must name a defined UserWithdrawalExamineStatus member; Required cannot fail on an
    /// enum.
    /// </summary>
    public class UserWithdrawalExamineRequestDto
    {
        /// <summary>
        /// 审核状态
        /// </summary>
        [Required]
        [EnumDataType(typeof(UserWithdrawalExamineStatus), ErrorMessage = "未知类型")]
        public UserWithdrawalExamineStatus Status { get; set; }
    }
}
