using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// 根据商品sku获取可用优惠券
    /// </summary>
    public class GetShopCouponsByGoodsSkuResponseDto
    {
        /// <summary>
        /// 优惠券id
        /// </summary>
        public Guid Id { get; set; }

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
        /// 优惠券期效类型
        /// </summary>
        public ValidityType ValidityType { get; set; }

        /// <summary>
        /// 优惠券期效数量
        /// </summary>
        public int ValidityCount { get; set; }

        /// <summary>
        /// 优惠券期效时间
        /// </summary>
        public DateTime ValidityTime { get; set; }

        /// <summary>
        /// 优惠券图片
        /// </summary>
        public string CouponsImage { get; set; }

        /// <summary>
        /// 商品优惠券类型
        /// </summary>
        public ShopGoodsCouponsType? ShopGoodsCouponsType { get; set; }

        /// <summary>
        /// 剩余优惠券数量
        /// </summary>
        public int RemainderCount { get; set; }

        /// <summary>
        /// 当前用户是否已领取
        /// </summary>
        public bool IsReceived { get; set; }
    }
}
