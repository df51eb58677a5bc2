/*
 * Query helpers for equity card records. RecordViews builds the record-with-accounts view, and
 * ReadConfig and ReadForm unpack the JSON kept in a record's Config. ValidityText formats the
 * validity period. UpdateRecordAsync writes an edited config and, for validity updates, recomputes
 * the period from the card.
 */
using System.Text.Json;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡记录及其会员、邀请人（会员端与后台共用）
/// </summary>
public class EquityCardRecordView
{
    public EquityCardRecord Record { get; init; } = null!;
    public IdentityUser? User { get; init; }
    public IdentityUser? Inviter { get; init; }
}

internal static class EquityCardRecordQueries
{
    /// <summary>
    /// One options instance is reused by ReadConfig and ReadForm so JSON property names match
    /// regardless of case.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// Indexed by the integer value of PaymentStatus when list rows are built.
    /// </summary>
    public static readonly string[] PayStatusNames = ["未支付", "已支付", "已退款"];

    /// <summary>
    /// Both joins are left joins, so a record whose member or inviter account is missing still
    /// appears with User or Inviter null; InviterId is nullable, hence the cast on the user id.
    /// </summary>
    public static IQueryable<EquityCardRecordView> RecordViews(this ShopDbContext db) =>
        from r in db.EquityCardRecords
        join u in db.Users on r.UserId equals u.Id into users
        from u in users.DefaultIfEmpty()
        join i in db.Users on r.InviterId equals (Guid?)i.Id into inviters
        from i in inviters.DefaultIfEmpty()
        select new EquityCardRecordView { Record = r, User = u, Inviter = i };

    /// <summary>
    /// 记录（或权益卡）中存放的配置 JSON 读为配置
    /// </summary>
    public static EquityCardConfigDto? ReadConfig(string? json) => json == null ? null : JsonSerializer.Deserialize<EquityCardConfigDto>(json, Options);

    /// <summary>
    /// 购卡时会员填写的资料（配置的附加信息中的 JSON；不是 JSON 时为空）
    /// </summary>
    public static T ReadForm<T>(this EquityCardRecord record) where T : new() =>
        ReadConfig(record.Config)?.AdditionalInformation is { } info && info.TrimStart().StartsWith('{')
            ? JsonSerializer.Deserialize<T>(info, Options)!
            : new T();

    /// <summary>
    /// 有效期说明，如 “365天(2024-01-01 至 2025-01-01)”，无限期为 “永久有效”
    /// </summary>
    public static string ValidityText(this EquityCardRecord r) => r.ValidityEndTime == DateTime.MaxValue
        ? "永久有效"
        : $"{(r.ValidityEndTime - r.ValidityStartTime).Days}天({r.ValidityStartTime:yyyy-MM-dd} 至 {r.ValidityEndTime:yyyy-MM-dd})";

    /// <summary>
    /// 按更新类型更新记录：替换配置；更新有效期时按权益卡现有设置从记录的开始时间重算。记录不存在时返回 false
    /// </summary>
    public static async Task<bool> UpdateRecordAsync(this ShopDbContext db, Guid recordId, object config, EquityCardRecordsUpdateType type)
    {
        var record = await db.EquityCardRecords.FindAsync(recordId);
        if (record == null) return false;
        record.Config = JsonSerializer.Serialize(config);
        // Validity is recomputed only for the Validity update type and only when the record's card
        // still exists, using the record's existing start time as the base; the new config is
        // stored either way.
        if (type == EquityCardRecordsUpdateType.Validity && await db.EquityCards.FindAsync(record.EquityCardId) is { } card)
        {
            (record.ValidityStartTime, record.ValidityEndTime) = card.Validity(record.ValidityStartTime);
        }

        // Config and validity changes are persisted together in this single save.
        await db.SaveChangesAsync();
        return true;
    }
}
