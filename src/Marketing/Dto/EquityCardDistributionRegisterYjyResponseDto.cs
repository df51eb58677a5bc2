/*
 * Serializable response body whose one Result flag carries the business outcome of the call.
 */
using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    [Serializable]
    public class EquityCardDistributionRegisterYjyResponseDto
    {
        /// <summary>
        /// 业务结果
        /// </summary>
        public bool Result { get; set; }
    }
}
