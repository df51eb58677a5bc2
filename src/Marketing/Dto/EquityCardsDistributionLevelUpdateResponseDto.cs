/*
 * Holds one boolean Result as the whole reply to a distribution-level update request.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto;

public class EquityCardsDistributionLevelUpdateResponseDto
{
   /// <summary>
   /// 操作结果
   /// </summary>
   public bool Result { get; set; }
}
