namespace QuaviNia.XTime.Common;

/// <summary>
/// 接口统一返回数据
/// </summary>
public class ResponseData<T>
{
    /// <summary>
    /// 状态码，200 成功
    /// </summary>
    public int Code { get; set; } = 200;

    /// <summary>
    /// 提示信息
    /// </summary>
    public string? Message { get; set; }

    /// <summary>
    /// 数据
    /// </summary>
    public T? Data { get; set; }

    public static ResponseData<T> Success(T data) => new() { Data = data };

    public static ResponseData<T> Fail(string message, int code = 400) => new() { Code = code, Message = message };
}
