/*
 * Paged item query with optional keyword, status and category filters, each null unless set.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class GetListDistributionItemWithoutCacheRequestDto : PagingBase
    {
        public string? KeyWord { get; set; }
        public ItemStatus? ItemStatus { get; set; }
        public long? CategoryId { get; set; }
    }
}
