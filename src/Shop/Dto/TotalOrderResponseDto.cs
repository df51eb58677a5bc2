/*
 * Returns string key-value pairs in Data; this class sets no keys itself.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto;

public class TotalOrderResponseDto
{
    /// <summary>
    /// 所有订单创建成功之后的支付返回
    /// </summary>
    public IDictionary<string, string> Data { get; set; }
}
