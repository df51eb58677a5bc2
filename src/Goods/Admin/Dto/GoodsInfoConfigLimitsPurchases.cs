using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// Delivery settings of a goods item. [Required] on DeliveryTypes only rejects null, so an
    /// empty list passes validation. On PostageType, [Required] cannot fail because a non-nullable
    /// enum always has a value; an omitted field arrives as the value 0, and [EnumDataType] only
    /// rejects numbers with no defined member. FixedPostage and DeliveryTemplateId are both
    /// optional whatever the postage mode: [Range] skips a null FixedPostage and accepts 0, and
    /// nothing here ties either field to PostageType, so matching them has to happen where the
    /// settings are used. DeliverTime is free text capped at 50 characters.
    /// </summary>
    public class DeliveryConfitDto
    {
        /// <summary>
        /// 支持的配送方式集合,0-无需物流,1-快递配送,2-门店自提
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<Enum.DeliveryType> DeliveryTypes { get; set; }

        /// <summary>
        /// 运费模式，1-按固定邮费收费 ，2-按运费模板收费 0-包邮
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(Enum.PostageType), ErrorMessage = "未知类型")]
        public Enum.PostageType PostageType { get; set; }

        /// <summary>
        /// 固定邮费
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal? FixedPostage { get; set; }

        /// <summary>
        /// 运费模板ID
        /// </summary>
        public Guid? DeliveryTemplateId { get; set; }

        /// <summary>
        /// 发货时间,如:预计付款后1-2个工作日内发货
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string DeliverTime { get; set; }
    }

    /// <summary>
    /// 限购信息
    /// </summary>
    public class LimitPurchaseDto
    {
        /// <summary>
        /// 限制类型,0-不限购,1-限制单次购买最多XX件,2-限制单人在XX天内只能购买XX件,3-在XX天内单人只能购买1次
        /// </summary>
        [EnumDataType(typeof(Enum.LimitPurchaseType), ErrorMessage = "未知类型")]
        public Enum.LimitPurchaseType Type { get; set; }

        /// <summary>
        /// 限制次数
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int LimitCount { get; set; }

        /// <summary>
        /// 限制天数
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int LimitTime { get; set; }

        /// <summary>
        /// 总的限制天数
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int TotalLimitTime { get; set; }

        /// <summary>
        /// 限制的用户等级
        /// </summary>
        public List<LimitLevelDto> Levels { get; set; }

        /// <summary>
        /// 限制的用户标签
        /// </summary>
        public List<LimitTagDto> Tags { get; set; }

        /// <summary>
        /// 限制的附加信息
        /// </summary>
        public List<AdditionalInformationDto> AdditionalInformation { get; set; }
    }

    /// <summary>
    /// 商品限购的级别信息
    /// </summary>
    public class LimitLevelDto
    {
        /// <summary>
        /// 名字
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 主键ID
        /// </summary>
        public Guid Id { get; set; }
    }

    /// <summary>
    /// 商品限购的标签信息
    /// </summary>
    public class LimitTagDto
    {
        /// <summary>
        /// 名字
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 主键ID
        /// </summary>
        public Guid Id { get; set; }
    }

    /// <summary>
    /// 限购的附加信息
    /// </summary>
    public class AdditionalInformationDto
    {
        /// <summary>
        /// 采集类型,Http-通过Http请求交互,TemplateMessage-通过公众号模板消息获取
        /// </summary>
        [EnumDataType(typeof(Enum.AdditionalInformationType), ErrorMessage = "未知类型")]
        public Enum.AdditionalInformationType Type { get; set; }

        /// <summary>
        /// 字段标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }

        /// <summary>
        /// 字段描述
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; }

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// 自定义排序值
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; } = 0;
    }
}
