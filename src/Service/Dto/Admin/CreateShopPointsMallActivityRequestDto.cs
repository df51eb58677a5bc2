/*
 * Describes the body for creating a points-mall activity at one store: the store code, name, time
 * window, purchase rules, status and the list of SKUs offered, each with a release quantity, point
 * value and cash amount. Validation comes from DataAnnotations attributes, whose messages fill {0}
 * with the member name and {1}/{2} with the attribute's limits. ShopGoodSku, declared here, is
 * also the item type of UpdateShopPointsMallActivityRequestDto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// A new instance allows direct purchase, has no purchase limit (LimitCount 0), is Enable and
    /// holds an empty SKU list; an empty list is not null, so it passes [Required].
    /// </summary>
    public class CreateShopPointsMallActivityRequestDto
    {
        /// <summary>
        /// 门店编号(唯一)
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 是否支持直接购买
        /// </summary>
        public bool IsDirectBuy { get; set; } = true;

        /// <summary>
        /// 限购数量（0-不限购，>0-允许积分兑换次数，支持直接购买时则是购买数量）
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int LimitCount { get; set; } = 0;

        /// <summary>
        /// 状态
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        public Status Status { get; set; } = Status.Enable;

        /// <summary>
        /// 商品规格
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<ShopGoodSku> ShopGoodSku { get; set; } = new List<ShopGoodSku>();
    }

    /// <summary>
    /// 商品规格
    /// </summary>
    public class ShopGoodSku
    {
        /// <summary>
        /// 规格Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid SkuId { get; set; }

        /// <summary>
        /// 释放数量
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int ReleaseCount { get; set; } = 0;

        /// <summary>
        /// 价值积分
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Points { get; set; } = 0;

        /// <summary>
        /// 购买金额
        /// </summary>
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal Money
        {
            // The upper bound is decimal.MaxValue converted to double, so the range check runs on
            // double values: 12.50 passes, while -0.01 fails against the lower bound 0.
            get; set;
        }
    }
}
