using System;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销配置详情 
    /// </summary>
    [Serializable]
    public class ShopMarketingConfigDetailDto : EntityDto<Guid>
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        public string ChannelCode { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public object Config { get; set; }
    }
}
