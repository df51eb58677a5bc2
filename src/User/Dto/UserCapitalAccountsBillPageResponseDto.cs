using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// One month of bill entries, with Date holding the year and month. Expenditure and Income are
    /// kept as separate totals rather than a net figure.
    /// </summary>
    public class UserCapitalAccountsBillPageResponseDto
    {
        /// <summary>
        /// 年月
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// 支出
        /// </summary>
        public decimal Expenditure { get; set; }
        /// <summary>
        /// 收入
        /// </summary>
        public decimal Income { get; set; }
        /// <summary>
        /// 详情
        /// </summary>
        public List<UserCapitalAccountsChangeDetailedDto> DetailedList { get; set; }
    }

    /// <summary>
    /// One balance change. NewCapital follows from OldCapital and AddCapital, so 50 and 20 give 70.
    /// FrozenCapital is the frozen amount after the change.
    /// </summary>
    public class UserCapitalAccountsChangeDetailedDto
    {
        /// <summary>
        /// 资金类型
        /// </summary>
        public CapitalType Type { get; set; }
        /// <summary>
        /// 变动类型
        /// </summary>
        public CapitalChanngeType ChanngeType { get; set; }
        /// <summary>
        /// 本次变化资金
        /// </summary>
        public decimal AddCapital { get; set; }
        /// <summary>
        /// 操作前金额
        /// </summary>
        public decimal OldCapital { get; set; }
        /// <summary>
        /// 操作后金额
        /// </summary>
        public decimal NewCapital { get; set; }
        /// <summary>
        /// 操作后冻结金额
        /// </summary>
        public decimal FrozenCapital { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Synopsis { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
