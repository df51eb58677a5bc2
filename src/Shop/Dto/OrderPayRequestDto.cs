using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// OrderId has no Required, and Required could not catch it anyway. A Guid is never null, so an
    /// omitted id arrives as Guid.Empty.
    /// </summary>
    public class OrderPayRequestDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        /// 客户端id  用户调用哪个应用支付相关
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ClientId { get; set; }

        /// <summary>
        /// 渠道code 权限过滤使用
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 站点编码 权限过滤使用
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }
    }
}
