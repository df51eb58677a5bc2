/*
 * Base holding a signature and its method for signed requests.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class Signature
    {
        public string signature { get; set; }
        public string signatureMethod { get; set; }
    }
}
