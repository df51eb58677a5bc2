using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 编辑概率性小游戏配置请求
    /// </summary>
    public class UpdateProbabilityGamesRequestDto
    {
        /// <summary>
        /// 游戏名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 游戏类型：大转盘、摇骰子
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ProbabilityGameType), ErrorMessage = "未知类型")]
        public ProbabilityGameType Type { get; set; }

        /// <summary>
        /// 游戏编码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// 游戏开始时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 参与用户类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ProbabilityGamesJoinType), ErrorMessage = "未知类型")]
        public ProbabilityGamesJoinType JoinType { get; set; }

        /// <summary>
        /// 抽奖需要使用的积分 
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int DeductionPointCount { get; set; } = 0;

        /// <summary>
        /// 游戏简介  
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; } = string.Empty;

        /// <summary>
        /// 领取时间限制
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int JoinLimitTime { get; set; } = 0;

        /// <summary>
        /// 客户总共领取的次数，0表示不限制
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int TotalJoinLimitTime { get; set; } = 0;

        /// <summary>
        ///  配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public ProbabilityGamesConfigDto Config { get; set; } = new ProbabilityGamesConfigDto();

        /// <summary>
        /// 游戏赢奖次数
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int WinCount { get; set; } = 0;

        /// <summary>
        /// 规则说明
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Rules { get; set; } = string.Empty;

        /// <summary>
        /// 转发群聊分享的标题：
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ShareTitle { get; set; } = string.Empty;

        /// <summary>
        /// 转发群聊分享的描述： 
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ShareDescription { get; set; } = string.Empty;

        /// <summary>
        /// 转发群聊分享封面图
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ThumbImg { get; set; } = string.Empty;

        /// <summary>
        /// 奖品配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<ProbabilityGamePrizesDto> ProbabilityGamePrizes { get; set; } = new List<ProbabilityGamePrizesDto>();

    }
}
