using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    /// <summary>
    /// 分销等级配置数据传输类
    /// </summary>
    public class DistributionLevelConfigDto
    {
        /// <summary>
        /// 奖励
        /// </summary>
        public decimal Bonus { get; set; }

        /// <summary>
        /// 等级条件
        /// </summary>
        public LevelConditionDto Condition { get; set; }

        /// <summary>
        /// 分销等级的佣金配置
        /// </summary>
        public List<CommissionConfigDto> CommissionConfigList { get; set; }
    }
}
