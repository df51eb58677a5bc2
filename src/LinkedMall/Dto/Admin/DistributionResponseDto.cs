/*
 * Reply carrying a request id, result code and message, all optional strings.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class DistributionResponseDto
    {
        public string? requestId { get; set; }
        public string? code { get; set; }
        public string? message { get; set; }
    }
}
