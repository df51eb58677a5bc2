/*
 * Serves the back office for equity card records, starting every list, export and lookup from
 * RecordViews, which pairs each record with its member and inviter accounts. Filter narrows that
 * view by site, deletion flag, inviter, card, creation date and keyword. Paging and both Excel
 * exports sort its result newest first, and the exports load every matching row rather than one
 * page. ToRow shapes a view into the list row shared by paging and the list export. Edits go
 * through UpdateRecordAsync, whose false result becomes a 404.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using ExportFormDto = QuaviNia.XTime.Shop.Marketing.Dto.EquityCardRecordsExportDto;
using ExportInfoDto = QuaviNia.XTime.Shop.Marketing.Dto.EquityCardRecordsExportInfoDto;
using ExportListDto = QuaviNia.XTime.Shop.Marketing.Dto.EquityCardRecordsExportFormDto;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 会员记录后台：分页（关键字、来源、日期、权益卡）、详情、编辑、导出会员资料与记录列表
/// </summary>
public class EquityCardRecordAdminAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardRecordAdminAppService
{
    /// <summary>
    /// Uses the same Filter and ordering as the exports, so a page holds the same rows the exports
    /// would, cut to one page.
    /// </summary>
    public Task<ResponseData<PagedResultDto<EquityCardRecordsPageResponseDto>>> GetPageFunctionAdminAsync(EquityCardRecordsPageRequestDto input) =>
        Filter(input).OrderByDescending(x => x.Record.CreateDate).Select(x => ToRow(x)).PagedAsync(input);

    public async Task<ResponseData<EquityCardRecordsDto>> GetEquityCardRecordFunctionAsync(Guid id)
    {
        // Looks the record up by id alone, without the site or IsDeleted conditions that Filter
        // applies.
        var x = await dbContext.RecordViews().FirstOrDefaultAsync(x => x.Record.Id == id);
        return x == null
            ? ResponseData<EquityCardRecordsDto>.Fail("权益卡记录不存在", 404)
            : ResponseData<EquityCardRecordsDto>.Success(x.Record.MapTo<EquityCardRecordsDto>(new { Inviter = InviterName(x) }));
    }

    /// <summary>
    /// A false result from UpdateRecordAsync means only that no record has this id, hence the 404.
    /// </summary>
    public async Task<ResponseData<EquityCardRecordsCreateUpdateResponseDto>> UpdateAdminEquityCardRecordsFunctionAsync(EquityCardRecordsUpdateDto input) =>
        await dbContext.UpdateRecordAsync(input.RecordId, input.Config, input.UpdateType)
            ? ResponseData<EquityCardRecordsCreateUpdateResponseDto>.Success(new EquityCardRecordsCreateUpdateResponseDto { Result = true, RecordId = input.RecordId })
            : ResponseData<EquityCardRecordsCreateUpdateResponseDto>.Fail("权益卡记录不存在", 404);

    /// <summary>
    /// 导出所筛记录中会员购卡时填写的资料
    /// </summary>
    public async Task<IActionResult> EquityCardRecordExportFunctionAsync(EquityCardRecordsPageRequestDto input) =>
        ExcelExport.File((await ListAsync(input)).Select(x =>
        {
            // ReadForm returns a fresh empty DTO when the record holds no form JSON, so every
            // filtered record still yields a row carrying at least the member name and creation
            // time set on the next line.
            var info = x.Record.ReadForm<ExportInfoDto>();
            (info.UserName, info.CreateDate) = (x.Record.UserName!, x.Record.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
            return info;
        }), "会员资料");

    /// <summary>
    /// 导出所筛记录的列表（列表各列及会员填写的姓名、身份证、手机号）
    /// </summary>
    public async Task<IActionResult> EquityCardRecordExportListFunctionAsync(EquityCardRecordsPageRequestDto input) =>
        ExcelExport.File((await ListAsync(input)).Select(x => (Row: ToRow(x), Form: x.Record.ReadForm<ExportFormDto>())).Select(x => new ExportListDto
        {
            UserName = x.Row.UserName, EquityCardName = x.Row.EquityCardName, ValidiTimeStr = x.Row.ValidiTimeStr, CreateDate = x.Row.CreateDate,
            InviterName = x.Row.InviterName, UnionId = x.Row.UnionId, WeChatNickName = x.Row.WeChatNickName, ConsultantName = x.Row.ConsultantName,
            Mobile = x.Row.Mobile, OrderNo = x.Row.OrderNo, Money = x.Row.Money, StatusName = x.Row.StatusName,
            name = x.Form.name, cardNum = x.Form.cardNum, mobile = x.Form.mobile
        }), "会员记录");

    /// <summary>
    /// 站点下未删除的记录；关键字匹配会员姓名、微信昵称或邀请人昵称，来源为邀请人，日期按发放日（含结束日）
    /// </summary>
    private IQueryable<EquityCardRecordView> Filter(EquityCardRecordsPageRequestDto input)
    {
        // The end date is moved to the start of the following day and compared with <, so the
        // whole end day is included: an end of 15:00 on some day becomes midnight after that day.
        // The start date likewise drops its time so the start day counts from midnight.
        var (start, end, keyword) = (input.StartDate?.Date, input.EndDate?.Date.AddDays(1), input.Keyword);
        var query = dbContext.RecordViews().Where(x => x.Record.SiteCode == input.SiteCode && !x.Record.IsDeleted
            && (input.SourceId == null || x.Record.InviterId == input.SourceId) && (input.EquityCardId == null || x.Record.EquityCardId == input.EquityCardId)
            && (start == null || x.Record.CreateDate >= start) && (end == null || x.Record.CreateDate < end));
        // A blank or whitespace keyword adds no condition; otherwise a match in any one of the
        // five name fields keeps the record.
        return string.IsNullOrWhiteSpace(keyword)
            ? query
            : query.Where(x => x.Record.UserName!.Contains(keyword) || x.User!.Name!.Contains(keyword) || x.User!.UserName.Contains(keyword)
                               || x.Inviter!.Name!.Contains(keyword) || x.Inviter!.UserName.Contains(keyword));
    }

    private Task<List<EquityCardRecordView>> ListAsync(EquityCardRecordsPageRequestDto input) =>
        Filter(input).OrderByDescending(x => x.Record.CreateDate).ToListAsync();

    /// <summary>
    /// Prefers the inviter's Name and falls back to UserName; null when the record has no inviter
    /// or the inviter account was not found by the join.
    /// </summary>
    private static string? InviterName(EquityCardRecordView x) => x.Inviter == null ? null : x.Inviter.Name ?? x.Inviter.UserName;

    /// <summary>
    /// WeChatNickName is taken from the member account's UserName, and StatusName indexes
    /// PayStatusNames by the integer value of PayStatus.
    /// </summary>
    private static EquityCardRecordsPageResponseDto ToRow(EquityCardRecordView x) => x.Record.MapTo<EquityCardRecordsPageResponseDto>(new
    {
        ValidiTimeStr = x.Record.ValidityText(), InviterName = InviterName(x), Inviter = x.Record.InviterId?.ToString(), WeChatNickName = x.User?.UserName,
        Mobile = x.User?.PhoneNumber, StatusName = EquityCardRecordQueries.PayStatusNames[(int)x.Record.PayStatus]
    });
}
