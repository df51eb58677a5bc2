namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// Group-buy settings. Fields are plain ints and a bool, so a missing value reads as 0 or
    /// false.
    /// </summary>
    public class GroupByConfigDto
    {
        /// <summary>
        /// 成团时限
        /// </summary>
        public int GroupTimeLimit { get; set; }
        /// <summary>
        /// 成团人数
        /// </summary>
        public int GroupNumber { get; set; }
        /// <summary>
        /// 是否是拼团
        /// </summary>
        public bool IsAssembleGroup { get; set; }
    }
}
