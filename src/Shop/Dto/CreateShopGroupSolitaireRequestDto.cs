/*
 * Carries the fields needed to create a group solitaire, and they are checked by data-annotation
 * attributes before use. SiteCode must be 3 to 50 characters, Title at most 200 and Synopsis at
 * most 500, while Images has no length or count rule. If GroupSolitaireType is left out, it stays
 * Normal, and any number not defined in that enum fails with the unknown-type message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Each error message fills {0} with the property name and {1} with the attribute's limit, so a
    /// 60-character SiteCode fails MaxLength with 50 as the limit. Required on SkuIds only rejects
    /// null, so an empty list passes.
    /// </summary>
    public class CreateShopGroupSolitaireRequestDto
    {
        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 接龙类型
        /// </summary>
        [EnumDataType(typeof(GroupSolitaireType), ErrorMessage = "未知类型")]
        public GroupSolitaireType GroupSolitaireType { get; set; } = GroupSolitaireType.Normal;

        /// <summary>
        /// 活动标题
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }

        /// <summary>
        /// 概述
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; }

        /// <summary>
        /// 相关图片
        /// </summary>
        public List<string> Images { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 截至时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 商品SkuId列表
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<Guid> SkuIds { get; set; }

        /// <summary>
        /// 是否公开
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public bool IsPublic { get; set; }
    }
}
