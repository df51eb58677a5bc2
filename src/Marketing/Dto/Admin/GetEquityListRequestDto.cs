/*
 * Paged equity query: SiteCode must not be null, empty or whitespace, and Keyword defaults to an
 * empty string, not null.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetEquityListRequestDto : PagingBase
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        public string Keyword { get; set; } = string.Empty;
    }
}
