/*
 * Carries one remark string with no annotations, so null passes.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateOrderRemarkRequestDto
{
    public string Remark { get; set; }
}
