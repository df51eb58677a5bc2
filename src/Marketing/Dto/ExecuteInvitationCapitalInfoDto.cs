namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 站点微商城成功后异步执行分销返回实体类
/// </summary>
public class ExecuteInvitationCapitalInfoDto
{
    /// <summary>
    /// 站点微商城成功后异步执行分销返回实体类
    /// </summary>
    public bool Result { get; set; }
}
