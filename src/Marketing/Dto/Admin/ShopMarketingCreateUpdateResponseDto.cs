using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销创建/编辑响应 
    /// </summary>
    [Serializable]
    public class ShopMarketingCreateUpdateResponseDto
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 营销Id
        /// </summary>
        public Guid Id { get; set; }
    }
}
