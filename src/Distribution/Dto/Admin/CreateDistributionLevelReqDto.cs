using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    /// <summary>
    /// 创建分销等级
    /// </summary>
    public class CreateDistributionLevelRequestDto
    {
        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 分销等级名
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Name { get; set; }

        /// <summary>
        /// 分销图标
        /// </summary>
        public string ICO { get; set; } = string.Empty;

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; set; } = string.Empty;

        /// <summary>
        /// Status枚举  -1删除  0禁用 1正常
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        public Status Status { get; set; } = Status.Normal;

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 是否默认分销等级 TRUE-默认等级
        /// </summary>
        public bool IsDefault { get; set; } = false;

        /// <summary>
        /// 背景色
        /// </summary>
        public string CardBackGroundColor { get; set; } = string.Empty;

        /// <summary>
        /// 背景图
        /// </summary>
        public string CardBackGroundImage { get; set; } = string.Empty;

        /// <summary>
        /// 分销配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DistributionLevelConfigDto Config { get; set; }
    }

    /// <summary>
    /// 创建分销等级响应参数
    /// </summary>
    public class CreateDistributionLevelResponseDto
    {
        /// <summary>
        /// The response carries only this flag and no id of the new level, so a caller that needs
        /// the created level has to query for it afterwards. Nothing here says why creation did not
        /// succeed when the flag is false.
        /// </summary>
        public bool Result { get; set; }
    }
}
