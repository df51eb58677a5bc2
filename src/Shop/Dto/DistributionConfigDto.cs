namespace QuaviNia.XTime.Shop.Shop.Dto
{

    /// <summary>
    /// The defaults mean off and zero percent. A percent is null only when it is sent as null.
    /// </summary>
    public class DistributionConfigDto
    {
        /// <summary>
        /// 是否分销
        /// </summary>
        public bool IsDistribution { get; set; } = false;

        /// <summary>
        /// 一级分销提成(百分比)
        /// </summary>
        public float? PercentLv1 { get; set; } = 0;

        /// <summary>
        /// 二级分销提成(百分比)
        /// </summary>
        public float? PercentLv2 { get; set; } = 0;

    }
}
