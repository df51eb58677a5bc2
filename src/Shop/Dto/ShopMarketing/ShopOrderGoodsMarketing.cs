/*
 * Shapes the data that flows through order marketing calculation. ShopOrderGoodsMarketingInfo
 * binds one activity's id, type and config strings to its order goods lines.
 * ShopOrderGoodsMarketingDto bundles the old lines, new lines and add-on purchase skus that a
 * discount calculation reads. OldShopOrderGoodsMarketing and ShopOrderGoodsMarketing both carry a
 * line's prices, equity card, and marketing price, stock and discount, while NewShopOrderGoods
 * keeps one discount amount per activity type. Config strings hold serialized settings whose shape
 * depends on the activity type.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// 活动信息
    /// </summary>
    public class ShopOrderGoodsMarketingInfo
    {
        public Guid Id { get; set; }
        public ShopMarketingType Type { get; set; }
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

        /// <summary>
        /// This has no initializer, so it is false unless set, while
        /// OldShopOrderGoodsMarketing.UseCoupon starts as true.
        /// </summary>
        public bool UseCoupon { get; set; }

        public string OriginalConfig { get; set; }
        /// <summary>
        /// Config and OriginalConfig are raw strings whose layout depends on Type. The two lists
        /// below have no initializer and stay null until assigned, and ExtraBuySkuId reads as
        /// Guid.Empty when unset.
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// 订单商品营销数据
        /// </summary>
        public List<ShopOrderGoodsMarketing> ShopOrderGoodsMarketing { get; set; }

        /// <summary>
        /// 订单信息-商品信息
        /// </summary>
        public List<NewShopOrderGoods> NewShopOrderGoods { get; set; }

        /// <summary>
        /// 加价购换购商品skuId
        /// </summary>
        public Guid ExtraBuySkuId { get; set; }
    }

    /// <summary>
    /// 计算优惠信息
    /// </summary>
    public class ShopOrderGoodsMarketingDto
    {
        public Guid Id { get; set; }
        public ShopMarketingType Type { get; set; }
        /// <summary>
        /// The three lists below start empty, so calculation code can loop over them without null
        /// checks even when a caller fills none.
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// 订单商品
        /// </summary>
        public List<OldShopOrderGoodsMarketing> OldShopOrderGoodsMarketing { get; set; } = new List<OldShopOrderGoodsMarketing>();

        /// <summary>
        /// 订单商品
        /// </summary>
        public List<NewShopOrderGoodsDto> NewShopOrderGoodsDto { get; set; } = new List<NewShopOrderGoodsDto>();

        /// <summary>
        /// 加价购商品
        /// </summary>
        public List<GoodSkuInfoDto> ExtraBuyGoodSku { get; set; } = new List<GoodSkuInfoDto>();
    }

    /// <summary>
    /// 旧的订单商品信息
    /// </summary>
    public class OldShopOrderGoodsMarketing
    {
        public Guid GoodsId { get; set; }
        public Guid SkuId { get; set; }
        public decimal Price { get; set; }
        public decimal ActualPrice { get; set; }

        /// <summary>
        /// 使用优惠券
        /// </summary>
        public bool UseCoupon { get; set; } = true;

        /// <summary>
        /// 购买的数量
        /// </summary>
        public int SkuCount { get; set; }
        /// <summary>
        /// EquityCard defaults to null here, whereas NewShopOrderGoods starts it as an empty string
        /// and its price at 0.00.
        /// </summary>
        public decimal EquityCardPrice { get; set; }
        public string EquityCard { get; set; }

        public decimal MarketingPrice { get; set; }
        /// <summary>
        /// MarketingStock is a decimal while SkuCount is an int, so comparing them converts the
        /// count to decimal.
        /// </summary>
        public decimal MarketingStock { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public float MarketingDiscount { get; set; }

        public ShopMarketingDiscountType? MarketingDiscountType { get; set; }


        /// <summary>
        /// 营销计算后减少的金额，也是重构前减少的金额
        /// </summary>
        public decimal NewPrice { get; set; }
    }


    /// <summary>
    /// Holds the same pricing and marketing fields as OldShopOrderGoodsMarketing, plus order, user
    /// and supplier ids. It uses Count in place of SkuCount, has no UseCoupon or NewPrice, and
    /// spells the sku id SKUId.
    /// </summary>
    public class ShopOrderGoodsMarketing
    {
        public Guid Id { get; set; }
        public Guid OrderId { get; set; }

        public string OrderNo { get; set; }
        public Guid UserId { get; set; }
        public Guid GoodsId { get; set; }
        public Guid SupplierId { get; set; }
        public Guid SKUId { get; set; }
        public decimal Price { get; set; }
        public decimal ActualPrice { get; set; }
        public int Count { get; set; }
        public decimal EquityCardPrice { get; set; }
        public string EquityCard { get; set; }

        public decimal MarketingPrice { get; set; }
        public decimal MarketingStock { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public float MarketingDiscount { get; set; }

        public ShopMarketingDiscountType? MarketingDiscountType { get; set; }
    }

    /// <summary>
    /// 订单商品实体
    /// </summary>
    public class NewShopOrderGoods
    {
        /// <summary>
        /// Every per-activity discount amount below starts at 0.00, so a line touched by one
        /// activity keeps zeros for the others.
        /// </summary>
        public Guid Id { get; set; }
        public Guid OrderId { get; set; }
        public string OrderNo { get; set; }

        public Guid UserId { get; set; }

        public Guid GoodsId { get; set; }

        /// <summary>
        /// 供应商Id
        /// </summary>
        public Guid SupplierId { get; set; }

        public Guid SKUId { get; set; }

        public decimal Price { get; set; }
        /// <summary>
        /// MarketingId below defaults to Guid.Empty rather than null, so a line without an activity
        /// is recognized by comparing it with Guid.Empty.
        /// </summary>
        public decimal ActualPrice { get; set; }

        /// <summary>
        /// 营销Id
        /// </summary>
        public Guid MarketingId { get; set; } = Guid.Empty;

        /// <summary>
        /// 购买的数量
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 等值卡面值
        /// </summary>
        public decimal EquityCardPrice { get; set; } = 0.00M;

        /// <summary>
        /// 等值卡
        /// </summary>
        public string EquityCard { get; set; } = string.Empty;

        /// <summary>
        /// 限时优惠优惠金额
        /// </summary>
        public decimal TimeLimitAmount { get; set; } = 0.00M;

        /// <summary>
        /// 拼团优惠金额
        /// </summary>
        public decimal GroupBuyDiscountAmount { get; set; } = 0.00M;

        /// <summary>
        /// 组合套餐优惠金额（捆绑优惠金额）
        /// </summary>
        public decimal PackageDiscountAmount { get; set; } = 0.00M;

        /// <summary>
        /// 加价购
        /// </summary>
        public decimal ExtraBuyAmount { get; set; } = 0.00M;

        /// <summary>
        /// 第N件优惠
        /// </summary>
        public decimal NthDiscountAmount { get; set; } = 0.00M;

        /// <summary>
        /// 满减优惠
        /// </summary>
        public decimal FullMuchDiscountAmount { get; set; } = 0.00M;
        /// <summary>
        /// 秒杀的金额
        /// </summary>
        public decimal SecKillAmount { get; set; } = 0.00M;


        /// <summary>
        /// 未支付超时关闭时间（分钟），默认30分钟
        /// </summary>
        public int CloseTimeMinutes { get; set; } = 30;


        /// <summary>
        /// 是否精确分销
        /// </summary>
        public bool IsDistribution { get; set; } = false;

    }
}
