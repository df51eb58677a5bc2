/*
 * Request for tracking one shipment: the tracking number is mandatory, and Required also rejects
 * an empty or whitespace-only string, while courier code and mobile may be left null.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Shop.Dto.Logistic
{
    public class GetLogisticRequestDto
    {
        /// <summary>
        /// 物流单号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Number { get; set; }

        /// <summary>
        /// 快递公司编码:一律用小写字母
        /// </summary>
        public string? Type { get; set; }

        /// <summary>
        /// 顺丰和中通快递必填
        /// </summary>
        public string? Mobile { get; set; }
    }
}
