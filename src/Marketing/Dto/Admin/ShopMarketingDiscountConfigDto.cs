using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 订单小票优惠配置
    /// </summary>
    public class ShopMarketingDiscountConfigDto
    {

        /// <summary>
        /// 达到优惠的订单金额
        /// </summary>
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal ReachedDiscountOrderAmount { get; set; }

    
        /// <summary>
        /// 折扣类型
        /// </summary>
        [EnumDataType(typeof(ShopMarketingDiscountConfigUnitType), ErrorMessage = "未知类型")]
        public ShopMarketingDiscountConfigUnitType? UnitType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        [EnumDataType(typeof(ShopMarketingFullDiscountConfigType), ErrorMessage = "未知类型")]
        public ShopMarketingFullDiscountConfigType? ConfigType { get; set; }


        /// <summary>
        /// 优惠减去的金额
        /// </summary>
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal Reduction { get; set; } = 0;



        /// <summary>
        /// 不封顶
        /// </summary>
        public bool NoCap { get; set; } = false;

        /// <summary>
        /// 每个赠品可以领取的次数
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int LimitCount { get; set; } = 0;

        /// <summary>
        /// 赠品ID
        /// </summary>
        public Guid? PresentId { get; set; } = null;


        /// <summary>
        /// 优惠券名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 折扣级别
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int DiscountLevel { get; set; } = 0;


    }
}
