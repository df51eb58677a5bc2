namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn;

/// <summary>
/// 补签
/// </summary>
public class SupplementSignInResponseDto
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public bool Result { get; set; }
}
