/*
 * Requests one page, by default page 1 of 10 rows, bounded by a begin and an end search time.
 */
using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class ShopCommissionCalcPageRequestDto
    {
        public int PageIndex { get; set; } = 1;

        public int PageSize { get; set; } = 10;

        public DateTime BeginSearchTime { get; set; }

        public DateTime EndSearchTime { get; set; }
    }
}
