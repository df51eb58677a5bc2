/*
 * Declares the admin-side contract for invoices attached to total orders. It covers a paged
 * listing, a single-invoice lookup by Guid, and a status change that takes the invoice Guid
 * together with a request body. Every result comes back inside ResponseData, so callers read the
 * payload from that envelope.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// Extending ABP's IApplicationService marks implementations as application services under the
    /// framework's conventions.
    /// </summary>
    public interface IShopTotalOrderInvoicesAdminAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 发票(分页)（管理端）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopTotalOrderInvoicePageResponseDto>>> ShopTotalOrderInvoicePageAsync(ShopTotalOrderInvoicePageRequestDto input);

        /// <summary>
        /// 发票(详情)（管理端）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<ShopTotalOrderInvoiceResponseDto>> ShopTotalOrderInvoiceAsync(Guid id);

        /// <summary>
        /// 发票(修改状态)（管理端）
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<ShopTotalOrderInvoiceStatusResponseDto>> ShopTotalOrderInvoiceStatusAsync(Guid id, ShopTotalOrderInvoiceStatusRequestDto input);
    }
}
