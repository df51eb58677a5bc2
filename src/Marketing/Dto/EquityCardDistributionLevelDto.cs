using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// 分销等级实体类
    /// </summary>
    public class EquityCardDistributionLevelDto : EntityDto<Guid>
    {
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 分销等级名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分销等级简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 是否是默认等级
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 图标文件
        /// </summary>
        public string ICO { get; set; }

        /// <summary>
        /// 卡片背景颜色
        /// </summary>
        public string CardBackGroundColor { get; set; }

        /// <summary>
        /// 卡片背景图
        /// </summary>
        public string CardBackGroundImage { get; set; }

        /// <summary>
        /// 等级权益配置
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
