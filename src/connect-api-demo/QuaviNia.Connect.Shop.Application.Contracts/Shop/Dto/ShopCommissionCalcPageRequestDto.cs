using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class ShopCommissionCalcPageRequestDto
    {
        public int PageIndex { get; set; } = 10;

        public int PageSize { get; set; }

        public DateTime BeginSearchTime { get; set; }

        public DateTime EndSearchTime { get; set; }
    }
}
