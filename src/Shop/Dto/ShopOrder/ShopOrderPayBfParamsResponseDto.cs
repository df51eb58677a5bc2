/*
 * Holds six string payment parameters, including a signature, that a client uses to start payment.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

public class ShopOrderPayBfParamsResponseDto
{
    public string AppId { get; set; }

    public string TimeStamp { get; set; }

    public string NonceStr { get; set; }

    public string Package { get; set; }

    public string SignType { get; set; }

    public string PaySign { get; set; }
}
