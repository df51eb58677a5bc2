/*
 * Public read view of one activity page, with the admin create request's content fields plus a
 * Guid Id. Config remains an unparsed string, and Status and Type use fully qualified enums.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    public class GetShopActivityPageInfoResponseDto
    {
	    public Guid Id { get; set; }

        public string Name { get; set; }

        public string Thumb { get; set; }

	    public string Synopsis { get; set; }

        public string Code { get; set; }

        public string Config { get; set; }

        public QuaviNia.XTime.Enum.Status Status { get; set; }

        public QuaviNia.XTime.Shop.Enum.ActivityPageType Type { get; set; }

        public int Sort { get; set; }     
    }
}
