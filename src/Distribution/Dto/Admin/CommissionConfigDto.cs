namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    /// <summary>
    /// 佣金配置数据传输类
    /// </summary>
    public class CommissionConfigDto
    {
        /// <summary>
        /// 哪一层（可自由拓展）
        /// </summary>
        public int Layer { get; set; } = 0;

        /// <summary>
        /// 百分比
        /// </summary>
        public decimal Percent { get; set; } = 0;
    }

}
