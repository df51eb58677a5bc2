using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    /// <summary>
    /// 会员积分兑换规则
    /// </summary>
    public class UserPointsExchangeRulesDto : EntityDto<Guid>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 兑换比例
        /// </summary>
        public decimal ExchangeRate { get; set; }

        /// <summary>
        /// 最小兑换积分
        /// </summary>
        public int MinPoints { get; set; }

        /// <summary>
        /// 最大兑换积分
        /// </summary>
        public int MaxPoints { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public QuaviNia.XTime.Enum.Status Status { get; set; }
    }
}
