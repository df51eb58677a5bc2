using Volo.Abp.Identity;
using QuaviNia.XTime.Shop.Shop.Dto;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 站点微商城成功后异步执行分销请求实体类
/// </summary>
public class ExecuteInvitationCapitalInfoRequestDto
{
    /// <summary>
    /// 传过来的用户
    /// </summary>
    public IdentityUser User { get; set; }
    
    /// <summary>
    /// 商城订单
    /// </summary>
    public ShopOrdersDto ShopOrdersDto { get; set; }

    /// <summary>
    /// 计算当前层级
    /// </summary>
    public int Layer { get; set; }

    /// <summary>
    /// 当前站点code
    /// </summary>
    public string SiteCode { get; set; }

    /// <summary>
    /// 领取权益卡记录
    /// </summary>
    public EquityCardRecordsDto EquityCardRecordsDto { get; set; }

    /// <summary>
    /// 用户权益
    /// </summary>
    public EquityCardsResponseDto EquityCardsDto { get; set; }
}
