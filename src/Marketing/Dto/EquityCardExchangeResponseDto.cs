using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
	/// <summary>
	/// RecordId identifies the affected record; Result reports success.
	/// </summary>
	public class EquityCardExchangeResponseDto
	{
		/// <summary>
		/// 操作是否成功
		/// </summary>
		public bool Result { get; set; }
		/// <summary>
		/// 记录Id
		/// </summary>
		public Guid RecordId { get; set; }
	}
}
