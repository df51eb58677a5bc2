using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Same fields as the admin request of this name and, like it, carries no validation
    /// attributes. Capital is the withdrawable part of the change and FrozenCapital the
    /// non-withdrawable part.
    /// </summary>
    public class UserCapitalAccountsMovableRequestDto
    {
        /// <summary>
        /// 操作会员Id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 需要变更的可正常提现除入或冻结资金
        /// </summary>
        public decimal Capital { get; set; }
        /// <summary>
        /// 需要变更的不可提现除入或冻结资金
        /// </summary>
        public decimal FrozenCapital { get; set; }
        /// <summary>
        /// 资金类型
        /// </summary>
        public CapitalType Type { get; set; }
        /// <summary>
        /// 变动类型
        /// </summary>
        public CapitalChanngeType ChanngeType { get; set; }
        /// <summary>
        /// 账户可允许变动的类型
        /// </summary>
        public UserCapitalAccountMovableType MovableType { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Synopsis { get; set; }
    }
}
