/*
 * Carries one address string with no validation attributes attached.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateOrderAddressRequestDto
{
    public string Address { get; set; }
}
