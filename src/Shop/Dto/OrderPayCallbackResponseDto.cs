/*
 * Answers a payment callback with a code string and a message.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class OrderPayCallbackResponseDto
    {
        public string code { get; set; }
        public string message { get; set; }
    }


}
