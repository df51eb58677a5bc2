/*
 * Paged order query for one group solitaire entry. Id is nullable, so Required can reject a
 * missing value.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetShopGroupSolitaireOrdersPageRequestDto : PagingBase
    {
        /// <summary>
        /// 正常接龙id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid? Id { get; set; }
    }
}
