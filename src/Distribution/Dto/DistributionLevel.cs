using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    /// <summary>
    /// 分销等级配置
    /// </summary>
    public class DistributionLevelConfigDto
    {
        /// <summary>
        /// 奖励金额
        /// </summary>
        public decimal Bonus { get; set; }

        /// <summary>
        /// 升级条件
        /// </summary>
        public LevelConditionDto Condition { get; set; }

        /// <summary>
        /// 返佣配置
        /// </summary>
        public List<CommissionConfigDto> CommissionConfigList { get; set; }
    }

    /// <summary>
    /// 等级升级条件
    /// </summary>
    public class LevelConditionDto
    {
        /// <summary>
        /// 是否有自购要求
        /// </summary>
        public bool IsSelfBuy { get; set; }

        /// <summary>
        /// 自购金额
        /// </summary>
        public decimal SelfBuyMoney { get; set; }

        /// <summary>
        /// 是否有卖货要求
        /// </summary>
        public bool IsSell { get; set; }

        /// <summary>
        /// 卖货数量
        /// </summary>
        public decimal SellMoney { get; set; }

        /// <summary>
        /// 是否有 拉新客户 要求
        /// </summary>
        public bool IsCustomer { get; set; }

        /// <summary>
        /// 拉新客户 数量
        /// </summary>
        public int CustomerCount { get; set; }

        /// <summary>
        /// 是否有 拉新分销商 要求
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 拉新分销商数量
        /// </summary>
        public int DistributionCount { get; set; }
    }

    /// <summary>
    /// 返佣配置
    /// </summary>
    public class CommissionConfigDto
    {
        /// <summary>
        /// 对应层级[1-9]
        /// </summary>
        public int Layer { get; set; }
        /// <summary>
        /// 提成比例
        /// </summary>
        public decimal Percent { get; set; }
    }
}
