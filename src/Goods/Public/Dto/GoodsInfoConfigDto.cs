using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// Delivery, purchase-limit and gift settings of a goods item. Inside this namespace, GiftDto
    /// resolves to the Public GiftDto below, not to the admin GiftDto that shares its name.
    /// </summary>
    public class GoodsInfoConfigDto
    {

        /// <summary>
        /// Not initialised and not marked nullable, so it stays null when the payload leaves it
        /// out.
        /// </summary>
        public DeliveryConfitDto Delivery { get; set; }
        /// <summary>
        /// Holds one LimitPurchaseDto, not a list. It is null when the payload leaves it out.
        /// </summary>
        public LimitPurchaseDto LimitsPurchases { get; set; }
        /// <summary>
        /// 赠送
        /// </summary>
        public List<GiftDto>? Gifts { get; set; }

    }
    /// <summary>
    /// This GiftDto has none of the admin GiftDto's checks on Count, Sort, Name or Thumb. Only
    /// Introduction is capped at 500, and that uses the default validation message.
    /// </summary>
    public class GiftDto
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 赠送类型
        /// </summary>
        public GoodsGiftType Type { get; set; }
        /// <summary>
        /// 赠送名称
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500)]
        public string? Introduction { get; set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        public string? Thumb { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
    /// <summary>
    /// FixedPostage and DeliveryTemplateId are both nullable, so either can be left unset, and
    /// nothing here ties either one to PostageType. DeliverTime is a free string, so any format is
    /// accepted.
    /// </summary>
    public class DeliveryConfitDto
    {
        /// <summary>
        /// 配送类型
        /// </summary>
        public List<DeliveryType> DeliveryTypes { get; set; }
        /// <summary>
        /// 邮费类型
        /// </summary>
        public PostageType PostageType { get; set; }
        /// <summary>
        /// 固定邮费
        /// </summary>
        public decimal? FixedPostage { get; set; }
        /// <summary>
        /// 运费模板Id
        /// </summary>
        public Guid? DeliveryTemplateId { get; set; }
        /// <summary>
        /// 快递发货时间
        /// </summary>
        public string? DeliverTime { get; set; }
    }
    /// <summary>
    /// The units differ: LimitTime counts hours and TotalLimitTime counts days. For example,
    /// LimitTime 24 with TotalLimitTime 30 is a one-day window within a thirty-day span. No Range
    /// attributes are set, so 0 and negative counts bind unchanged.
    /// </summary>
    public class LimitPurchaseDto
    {
        /// <summary>
        /// 限购类型
        /// </summary>
        public LimitPurchaseType Type { get; set; }
        /// <summary>
        /// 限购数量
        /// </summary>
        public int LimitCount { get; set; }
        /// <summary>
        /// 限购时间(小时)
        /// </summary>
        public int LimitTime { get; set; }
        /// <summary>
        /// 总限购时间(天)
        /// </summary>
        public int TotalLimitTime { get; set; }
        /// <summary>
        /// 允许购买的会员等级
        /// </summary>
        public List<LimitLevelDto>? Levels { get; set; }
        /// <summary>
        /// 允许购买的会员标签
        /// </summary>
        public List<LimitTagDto>? Tags { get; set; }
        /// <summary>
        /// 购买附加信息
        /// </summary>
        public List<AdditionalInformationDto>? AdditionalInformation { get; set; }

    }
    /// <summary>
    /// The member-level id is the Guid. Name may be null.
    /// </summary>
    public class LimitLevelDto
    {
        /// <summary>
        /// 等级名称
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// 等级Id
        /// </summary>
        public Guid Id { get; set; }
    }
    /// <summary>
    /// Same shape as LimitLevelDto, but for member tags.
    /// </summary>
    public class LimitTagDto
    {
        /// <summary>
        /// 标签名称
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// 标签Id
        /// </summary>
        public Guid Id { get; set; }
    }
    /// <summary>
    /// Title and Synopsis have no [Required], so they may arrive null.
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
        /// 简介
        /// </summary>
        public string Synopsis { get; set; }
        /// <summary>
        /// 是否必选
        /// </summary>
        public bool IsRequired { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

    }
}
