/*
 * Carries the fields an admin sends to change an equity card: display text, background, validity
 * window, sharing and distribution flags, status, stock, price, counters, sort order and the
 * attached equity IDs. Data-annotation attributes set the checks: length limits on Name, Code and
 * Synopsis, a defined Status value, and a Sort of zero or more. Members without attributes are not
 * checked by this class. EquityIds starts as an empty list rather than null.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Marks the type for runtime serializers that honour this attribute; attribute validation does
    /// not depend on it.
    /// </summary>
    [Serializable]
    public class EquityCardsUpdateRequestDto
    {
        /// <summary>
        /// In the message, {0} is filled with the member's display name and {1} with 200; a null
        /// Name passes, because MaxLength does not reject null.
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// When present, Code must be 3 to 50 characters. With no Required, a null Code passes both
        /// checks. "AB" fails MinLength with {0}=Code and {1}=3.
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] public string Code { get; set; }

        /// <summary>
        /// No custom message here, so the attribute's default text is shown when Synopsis exceeds
        /// 500 characters.
        /// </summary>
        [MaxLength(500)] public string Synopsis { get; set; }

        /// <summary>
        /// 背景色
        /// </summary>
        public string BackGroundColor { get; set; }

        /// <summary>
        /// 背景图片
        /// </summary>
        public string BackGroundImage { get; set; }

        /// <summary>
        /// 背景类型
        /// </summary>
        public BackGroundType BackGroundType { get; set; }

        /// <summary>
        /// 有效期类型
        /// </summary>
        public ValidityType ValidityType { get; set; }

        /// <summary>
        /// 时间单位
        /// </summary>
        public TimeUnit TimeUnit { get; set; }

        /// <summary>
        /// 时间数量
        /// </summary>
        public int ValidityCount { get; set; }

        /// <summary>
        /// 有效器开始时间
        /// </summary>
        public DateTime ValidityStartTime { get; set; }

        /// <summary>
        /// 有效期结束时间
        /// </summary>
        public DateTime ValidityEndTime { get; set; }

        /// <summary>
        /// 客服电话
        /// </summary>
        public string ServiceMobile { get; set; }

        public EquityCardConfigDto Config { get; set; }

        /// <summary>
        /// 是否允许分享
        /// </summary>
        public bool IsCanShared { get; set; }

        public string Agreement { get; set; }

        /// <summary>
        /// 分销
        /// </summary>
        public bool IsDistribution { get; set; } = false;

        /// <summary>
        /// Rejects an integer that is not a defined Status member, such as a raw number in the
        /// payload that maps to no name. Without this check, any int would cast into the enum.
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        public Status Status { get; set; }


        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 领取类型
        /// </summary>
        public EquityCardGetType GetType { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// Unlike Sort, these counters carry no Range attribute, so validation does not reject
        /// negative values.
        /// </summary>
        public int LimitCount { get; set; }
        public int TotalPayCount { get; set; }
        public decimal TotalPayMoney { get; set; }
        //发放积分数
        public int TotalPoints { get; set; }
        /// <summary>
        /// 跳转链接
        /// </summary>
        public string TargetUrl { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; }

        /// <summary>
        /// 权益ID列表
        /// </summary>
        public List<Guid> EquityIds { get; set; } = [];
    }
}
