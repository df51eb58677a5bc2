/*
 * Returns one flag telling whether the order operation succeeded.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class OrderCreateUpdateResponseDto
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public bool Result{ get; set; } 
    }
}
