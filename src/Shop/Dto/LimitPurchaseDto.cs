using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{

    /// <summary>
    /// LimitCount, LimitTime and TotalLimitTime are ints with no bounds here, so 0 and negative
    /// values pass through. Levels, Tags and AdditionalInformation may be null as well as empty,
    /// and readers must handle both.
    /// </summary>
    public class LimitPurchaseDto
    {
        /// <summary>
        /// 类型
        /// </summary>
        public LimitPurchaseType Type { get; set; }

        /// <summary>
        /// 限购数量
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// 限购周期（次日）
        /// </summary>
        public int LimitTime { get; set; }

        /// <summary>
        /// 累计限购周期（次日）
        /// </summary>
        public int TotalLimitTime { get; set; }

        /// <summary>
        /// 限购等级
        /// </summary>
        public List<LimitLevelDto> Levels { get; set; }

        /// <summary>
        /// 限购标签
        /// </summary>
        public List<LimitTagDto> Tags { get; set; }

        /// <summary>
        /// 附加信息
        /// </summary>
        public List<AdditionalInformationDto> AdditionalInformation { get; set; }
    }

    /// <summary>
    /// Same shape as LimitTagDto: a Name with a Guid Id.
    /// </summary>
    public class LimitLevelDto
    {
        /// <summary>
        /// 等级名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 等级ID
        /// </summary>
        public Guid Id { get; set; }
    }

    public class LimitTagDto
    {
        /// <summary>
        /// 标签名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 标签ID
        /// </summary>
        public Guid Id { get; set; }

    }
    /// <summary>
    /// Shares Title and Sort with OrderGoodsAdditionalInformationDto, which adds Value.
    /// </summary>
    public class AdditionalInformationDto
    {
        /// <summary>
        /// 类型
        /// </summary>
        public AdditionalInformationType Type { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 摘要简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
