/*
 * Response body whose Result flag reports whether an exchange create or update succeeded.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto
{
	public class EquityCardExchangeCreateUpdateResponseDto
	{
		/// <summary>
		/// 操作是否成功
		/// </summary>
		public bool Result { get; set; }
	}
}
