using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// 下单优惠券输出
    /// </summary>
    public class OrderCoupons
    {
        /// <summary>
        /// 优惠券id
        /// </summary>
        public Guid CouponsId { get; set; }

        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string CouponsName { get; set; }

        /// <summary>
        /// 优惠券简介
        /// </summary>
        public string CouponsSynopsis { get; set; }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public ShopCouponsType CouponsType { get; set; }

        /// <summary>
        /// 优惠券参数
        /// </summary>
        public decimal CouponsParam { get; set; }

        /// <summary>
        /// 优惠券使用条件
        /// </summary>
        public decimal CouponsCondition { get; set; }

        /// <summary>
        /// 优惠券有效期开始时间
        /// </summary>
        public DateTime ValidityStartTime { get; set; }

        /// <summary>
        /// 优惠券有效期结束时间
        /// </summary>
        public DateTime ValidityEndTime { get; set; }

        /// <summary>
        /// 优惠券图片
        /// </summary>
        public string CouponsImage { get; set; }

        /// <summary>
        /// 优惠券是否被使用
        /// </summary>
        public bool IsUsed { get; set; }

        /// <summary>
        /// 商品优惠券类型
        /// </summary>
        public ShopGoodsCouponsType ShopGoodsCouponsType { get; set; }
    }
}
