/*
 * Returns payment data as string key-value pairs in one dictionary.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class OrderPayResponseDto
    {
        public IDictionary<string, string> Data { get; set; }
    }
}
