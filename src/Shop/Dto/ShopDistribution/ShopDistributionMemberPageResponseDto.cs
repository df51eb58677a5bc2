namespace QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution
{
    /// <summary>
    /// One downstream member row. Layer is the member's level in the distribution hierarchy.
    /// </summary>
    public class ShopDistributionMemberPageResponseDto
    {

        /// <summary>
        /// 下级头像
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// 下级昵称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Layer { get; set; }

    }
}
