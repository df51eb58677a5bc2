namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// 创建积分商城活动信息响应Dto
    /// </summary>
    public class CreateShopPointsMallActivityResponseDto
    {
        /// <summary>
        /// 成功
        /// </summary>
        public bool Result { get; set; }
    }
}
