/*
 * Requests one page of after-sales orders for a site and channel, filtered by a list status, with
 * paging fields inherited from PagingBase.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Both codes must be 3 to 50 characters; MinLength and MaxLength let a null value pass, so
    /// only Required rejects a missing code.
    /// </summary>
    public class AfterSalesOrderPageRequestDto : PagingBase
    {
        /// <summary>
        /// 店铺code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }


        /// <summary>
        /// 售后单状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleOrderListStatus), ErrorMessage = "未知类型")]
        public AfterSaleOrderListStatus AfterSaleOrderListStatus { get; set; }

    }
}
