/*
 * Message templates for validation errors; the numbered placeholders are filled in order, e.g. by
 * string.Format.
 */
namespace QuaviNia.XTime.Shop;

/// <summary>
/// 数据校验提示信息
/// </summary>
public static class ValidationMessage
{
    public const string FieldRequired = "{0}不能为空。";

    public const string MaxLength = "{0}长度不能超过{1}。";

    public const string MinLength = "{0}长度不能小于{1}。";

    public const string FieldNotMatch = "{0}格式不正确。";

    public const string UnknownFieldType = "未知类型";

    public const string Range = "{0}范围需要在{1}和{2}之间。";
}
