namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// 修改积分商城活动信息响应Dto
    /// </summary>
    public class UpdateShopPointsMallActivityResponseDto
    {
        /// <summary>
        /// 成功
        /// </summary>
        public bool Result { get; set; }
    }
}
