namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    /// <summary>
    /// 等级条件数据传输类
    /// </summary>
    public class LevelConditionDto
    {
        /// <summary>
        /// 是否完成销售
        /// </summary>
        public bool IsSell { get; set; } = false;

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SellMoney { get; set; } = 0;


        /// <summary>
        /// 是否拉新
        /// </summary>
        public bool IsCustomer { get; set; } = false;

        /// <summary>
        /// 客户数量
        /// </summary>
        public int CustomerCount { get; set; } = 0;

        /// <summary>
        /// 招募分销
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 分销数量
        /// </summary>
        public int DistributionCount { get; set; } = 0;
    }
}
