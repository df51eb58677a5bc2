namespace QuaviNia.XTime.Common.Dto.Request;

/// <summary>
/// 分页请求基类
/// </summary>
public class PagingBase
{
    /// <summary>
    /// 页码
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 每页条数
    /// </summary>
    public int PageSize { get; set; } = 10;
}
