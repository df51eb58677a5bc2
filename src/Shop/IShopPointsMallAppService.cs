/*
 * Declares app-side browsing of points-mall goods: a paged goods list and a single goods detail.
 * Both calls take request DTOs rather than a bare id.
 */
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.PointsMall;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// Unlike the detail calls here that take a Guid, this detail lookup takes a request object, so
    /// its lookup keys travel inside GetPointsMallGoodsRequestDto.
    /// </summary>
    public interface IShopPointsMallAppService: Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 积分商城商品列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetPointsMallGoodsPageResponseDto>>> GetPointsMallGoodsPageAsync(GetPointsMallGoodsPageRequestDto input);

        /// <summary>
        /// 获取积分商城商品详情
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetPointsMallGoodsResponseDto>> GetPointsMallGoodsAsync(GetPointsMallGoodsRequestDto input);
    }
}
