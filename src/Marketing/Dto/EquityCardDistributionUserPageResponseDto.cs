using System;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
	/// <summary>
	/// Every value-type field is nullable, so counts, amounts, group and status can be null rather
	/// than zero. Readers should treat null and zero as different.
	/// </summary>
	public class EquityCardDistributionUserPageResponseDto
	{
		/// <summary>
		/// 用户编号
		/// </summary>
		public Guid? UserId { get; set; }
		/// <summary>
		/// 用户名
		/// </summary>
		public string UserName { get; set; }
		/// <summary>
		/// 用户名称
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// 手机号
		/// </summary>
		public string PhoneNumber { get; set; }

		/// <summary>
		/// 等级名称
		/// </summary>
		public string LevelName { get; set; }

		/// <summary>
		/// 分销员分组标识
		/// </summary>
		public Guid? GroupUserId { get; set; }

		/// <summary>
		/// 所属分组
		/// </summary>
		public Guid? GroupId { get; set; }

		/// <summary>
		/// 所属分组名
		/// </summary>
		public string GroupName { get; set; }

		/// <summary>
		/// 邀请数量
		/// </summary>
		public int? TotalInvitedCount { get; set; }

		/// <summary>
		/// 佣金
		/// </summary>
		public decimal? TotalInvitedCommission { get; set; }

		/// <summary>
		/// 奖励
		/// </summary>
		public decimal? TotalInvitedBonus { get; set; }

		/// <summary>
		/// 状态
		/// </summary>
		public Status? Status { get; set; }
	}

}
