using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// ClientId is a string, not a Guid. EquityCardId, GoodsCount and Category have no validation
    /// attributes, so a zero count is not rejected here.
    /// </summary>
    public class EquityCardOrderCreateDto
    {
        /// <summary>
        /// 渠道标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ClientId { get; set; }
        /// <summary>
        /// 订单分类
        /// </summary>
        public OrderCategory Category { get; set; }

        /// <summary>
        /// 权益卡ID
        /// </summary>
        public Guid EquityCardId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int GoodsCount { get; set; }

        /// <summary>
        /// 权益卡信息
        /// </summary>
        public EquityCardConfigDto Config { get; set; }

    }
}
