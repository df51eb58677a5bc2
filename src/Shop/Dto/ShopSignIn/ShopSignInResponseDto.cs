using QuaviNia.XTime.Shop.Enum;


namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    /// <summary>
    /// 签到获得
    /// </summary>
    public class ShopSignInResponseDto
    {
        /// <summary>
        /// 获得类型
        /// </summary>
        public SignInPrizeType PrizeType { get; set; }
        /// <summary>
        /// 次数
        /// </summary>
        public int Count { get; set; }


    }
}
