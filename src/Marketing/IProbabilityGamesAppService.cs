/*
 * Declares the user-facing contract for probability games: game detail, a prize lookup by game id,
 * paged user play records and paged in-progress games.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing;

public interface IProbabilityGamesAppService : IApplicationService
{
    Task<ResponseData<GetProbabilityGamesResponseDto>> GetProbabilityGamesAsync(Guid id);

    Task<ResponseData<GetProbabilityGamePrizeResponseDto>> GetProbabilityGamePrizeAsync(Guid id);

    /// <summary>
    /// The request DTO sets the filter and paging, because the signature has no user id.
    /// </summary>
    Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetProbabilityGamesUserRecordsResponseDto>>> GetProbabilityGamesUserRecordsAsync(GetProbabilityGamesUserRecordsRequestDto input);

    Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetInProgressProbabilityGamesResponseDto>>> GetInProgressProbabilityGamesAsync(GetInProgressProbabilityGamesRequestDto input);
}
