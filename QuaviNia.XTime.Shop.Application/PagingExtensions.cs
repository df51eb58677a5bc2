/*
 * Extension methods that cut one page out of a database query or an in-memory sequence and return
 * it with the full count. The Paged forms wrap the page in a success ResponseData. PageIndex
 * counts from 1: PageIndex 3 with PageSize 10 skips 20 rows and takes rows 21 to 30.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Dto.Request;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop;

/// <summary>
/// 分页：按 PageIndex、PageSize 取一页并带总数（数据库查询，或已在内存中的行）
/// </summary>
public static class PagingExtensions
{
    /// <summary>
    /// Runs two database queries, a count over the whole query and the page itself.
    /// </summary>
    public static async Task<PagedResultDto<T>> PageAsync<T>(this IQueryable<T> query, PagingBase paging) =>
        new(await query.CountAsync(), await query.Skip((paging.PageIndex - 1) * paging.PageSize).Take(paging.PageSize).ToListAsync());

    public static async Task<ResponseData<PagedResultDto<T>>> PagedAsync<T>(this IQueryable<T> query, PagingBase paging) =>
        ResponseData<PagedResultDto<T>>.Success(await query.PageAsync(paging));

    /// <summary>
    /// Materialises the rows once so the count and the page come from the same list.
    /// </summary>
    public static ResponseData<PagedResultDto<T>> Paged<T>(this IEnumerable<T> rows, PagingBase paging)
    {
        var list = rows.ToList();
        return ResponseData<PagedResultDto<T>>.Success(new PagedResultDto<T>(list.Count, list.Skip((paging.PageIndex - 1) * paging.PageSize).Take(paging.PageSize).ToList()));
    }
}
