using System;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Common.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
	/// <summary>
	/// Derives from the ABP domain Entity&lt;Guid&gt; rather than EntityDto, so Id comes from that
	/// base. CreateDate is nullable, so rows may come without a creation time.
	/// </summary>
	public class DistributionGroupsUserDto : Entity<Guid>
	{
		/// <summary>
		/// 用户ID
		/// </summary>
		public Guid UserId { get; set; }

		/// <summary>
		/// 用户昵称
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// 分销组ID
		/// </summary>
		public Guid GroupId { get; set; }

		/// <summary>
		/// 分销组名
		/// </summary>
		public string GroupName { get; set; }
		/// <summary>
		/// 用户手机号
		/// </summary>
		public string PhoneNumber { get; set; }
		/// <summary>
		/// 邀请者昵称
		/// </summary>
		public string InviterName { get; set; }
		/// <summary>
		/// 邀请者手机号
		/// </summary>
		public string InviterPhone { get; set; }

		/// <summary>
		/// 审核状态
		/// </summary>
		public ReviewStatus ReviewStatus { get; set; }

		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateDate { get; set; }
	}
}
