/*
 * Declares the admin contract for probability games: create, update, paged and single lookups, a
 * status change, a prize list and paged play records.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing;

public interface IProbabilityGamesAdminAppService : IApplicationService
{
    Task<ResponseData<CreateProbabilityGamesResponseDto>> CreateProbabilityGamesAsync(CreateProbabilityGamesRequestDto input);

    Task<ResponseData<UpdateProbabilityGamesResponseDto>> UpdateProbabilityGamesAsync(Guid id, UpdateProbabilityGamesRequestDto input);

    Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetProbabilityGamesPageResponseDto>>> GetProbabilityGamesPageAsync(GetProbabilityGamesPageRequestDto input);

    Task<ResponseData<GetProbabilityGamesResponseDto>> GetProbabilityGamesAsync(Guid id);

    /// <summary>
    /// The status change takes only the game id and no target status, so the implementation must
    /// work out the new status from the id alone.
    /// </summary>
    Task<ResponseData<UpdateProbabilityGamesStatusResponseDto>> UpdateProbabilityGamesStatusAsync(Guid id);

    /// <summary>
    /// Returns the prizes of one game as a plain list, without paging.
    /// </summary>
    Task<ResponseData<List<GamePrizesDto>>> GetProbabilityGamePrizesAsync(Guid id);

    Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetProbabilityGameRecordsPageResponseDto>>> GetProbabilityGameRecordsPageAsync(GetProbabilityGameRecordsPageRequestDto input);
}
