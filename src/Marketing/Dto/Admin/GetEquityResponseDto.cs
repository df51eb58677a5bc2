/*
 * One equity's details, with the same members as the list row and Config again held as a plain
 * string.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetEquityResponseDto
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
        public string Code { get; set; }
        public string Synopsis { get; set; }
        public string ICO { get; set; }

        public string Thumb { get; set; }
        public string Config { get; set; }
    }
}
