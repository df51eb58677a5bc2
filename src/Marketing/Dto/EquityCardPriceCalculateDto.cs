using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// 权益卡价格计算入参
    /// </summary>
    public class EquityCardPriceCalculateDto
    {
        /// <summary>
        /// 权益卡Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid EquityCardId { get; set; }

        /// <summary>
        /// 权益卡配置项
        /// </summary>
        public EquityCardConfigDto Config { get; set; }

        /// <summary>
        /// 签名图片是否为空
        /// </summary>
        public bool IsSignatureImgEmpty { get; set; } = true;
    }
}
