using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Caching;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
	/// <summary>
	/// Stored in ABP's distributed cache under the name EquityCardExchange. Changing its fields
	/// changes what cached entries deserialize into.
	/// </summary>
	[CacheName("EquityCardExchange")]
	public class EquityCardExchangeDto 
	{
		/// <summary>
		/// Id
		/// </summary>
		public Guid Id { get; set; }

		/// <summary>
		/// 手机号
		/// </summary>
		public string Mobile { get; set; }

		/// <summary>
		/// 用户Id
		/// </summary>
		public Guid? UserId { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// 邀请人分组Id
		/// </summary>

		public Guid? GroupId { get; set; }

		/// <summary>
		/// 权益卡Id
		/// </summary>
		public Guid EquityCardId { get; set; }

		/// <summary>
		/// 权益卡名称
		/// </summary>
		public string EquityCardName { get; set; }

		/// <summary>
		/// 邀请人Id
		/// </summary>
		public Guid? InviterId { get; set; }

		/// <summary>
		/// 邀请人名称
		/// </summary>
		public string? InviterName { get; set; }

		/// <summary>
		/// 状态
		/// </summary>
		public EquityCardExchangeStatus Status { get; set; }

		/// <summary>
		/// 购买时间
		/// </summary>
		public DateTime? BuyDate { get; set; }
		/// <summary>
		/// 支付金额
		/// </summary>
		public decimal PayAmount { get; set; }
    }
}
