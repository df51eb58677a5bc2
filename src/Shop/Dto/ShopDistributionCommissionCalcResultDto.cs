/*
 * Result holder with a single boolean Result flag, nothing more.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class ShopDistributionCommissionCalcResultDto
{
    public bool Result { get; set; }
}
