using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
	/// <summary>
	/// Export shape of an exchange. Status and ValidTime are preformatted strings, not the enum and
	/// the start and end times used on the page row.
	/// </summary>
	public class EquityCardExchangeExportResponseDto
	{
		/// <summary>
		/// 手机号
		/// </summary>
		public string Mobile { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// 权益卡Id
		/// </summary>
		public Guid EquityCardId { get; set; }

		/// <summary>
		/// 权益卡名称
		/// </summary>
		public string? EquityCardName { get; set; }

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
		public string Status { get; set; }

		/// <summary>
		/// 购买时间
		/// </summary>
		public DateTime? BuyDate { get; set; }

		/// <summary>
		/// 支付金额
		/// </summary>
		public decimal PayAmount { get; set; }

		/// <summary>
		/// 权益有效期
		/// </summary>
		public string? ValidTime { get; set; }
	}
}
