/*
 * Maps equity-card entities and DTOs by same-named properties via System.Text.Json nodes, plus a
 * paging helper for card lists. MapTo serializes the source to a JSON object, applies the extra
 * values, converts Config between string and object, and mirrors EquityCardGetType and GetType
 * into each other. It then deserializes into the target type. The exchange services rely on it to
 * merge looked-up names and computed export columns into their DTOs.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using QuaviNia.XTime.Common.Dto.Request;
using QuaviNia.XTime.Shop.Domain;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡各实体与 DTO 按同名属性互转（经 JSON）：配置在实体中为 JSON 字符串、在 DTO 中为对象；
/// 领取方式在实体中名为 EquityCardGetType、部分 DTO 中名为 GetType；extra 的属性覆盖同名属性
/// </summary>
internal static class EquityCardMapper
{
    /// <summary>
    /// Case-insensitive matching lets camel-case and Pascal-case property names map onto each other
    /// during deserialization.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { PropertyNameCaseInsensitive = true };

    public static T MapTo<T>(this object source, object? extra = null)
    {
        var node = JsonSerializer.SerializeToNode(source)!.AsObject();
        if (extra != null)
        {
            // DeepClone is needed because a JSON node can belong to only one parent object.
            foreach (var (name, value) in JsonSerializer.SerializeToNode(extra)!.AsObject()) node[name] = value?.DeepClone();
        }

        // A Config object becomes its JSON string for the entity, and a Config string is parsed
        // into an object for the DTO; a null Config is left as it is.
        if (node["Config"] is JsonObject config) node["Config"] = config.ToJsonString();
        else if (node["Config"] is JsonValue json) node["Config"] = JsonNode.Parse(json.GetValue<string>());
        // Both names are always set when either one is present, so whichever name the target uses
        // is filled.
        if (node["EquityCardGetType"] is { } getType) node["GetType"] = getType.DeepClone();
        else if (node["GetType"] is { } type) node["EquityCardGetType"] = type.DeepClone();
        return node.Deserialize<T>(Options)!;
    }

    /// <summary>
    /// 站点下的权益卡分页（关键字匹配名称或代码，status 为空时不按状态筛选），按排序、创建时间倒序
    /// </summary>
    public static async Task<PagedResultDto<T>> PageAsync<T>(this IQueryable<EquityCard> cards, string siteCode, string? keyword, Status? status, PagingBase paging)
    {
        var query = cards.Where(c => c.SiteCode == siteCode && (status == null || c.Status == status));
        if (!string.IsNullOrWhiteSpace(keyword))
        {
            query = query.Where(c => c.Name.Contains(keyword) || c.Code.Contains(keyword));
        }

        // MapTo cannot be translated to SQL, so EF evaluates this final projection on the client
        // after fetching each page.
        return await query.OrderBy(c => c.Sort).ThenByDescending(c => c.CreationTime).Select(c => c.MapTo<T>(null)).PageAsync(paging);
    }
}
