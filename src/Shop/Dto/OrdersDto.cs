using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// View of one order. CloseTime, PayDate, DeliveryTime, SignTime and FinishTime are not
    /// nullable, so a step that has not happened yet reads as DateTime's default value unless it is
    /// filled; check Status before trusting them. CurrentTime carries the server clock, so clients
    /// can compare these times against it rather than against their own clock.
    /// </summary>
    public class OrdersDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string TradeNo { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 关闭时间
        /// </summary>
        public DateTime CloseTime { get; set; }
        /// <summary>
        /// 买家id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 买家名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 收货人名称
        /// </summary>
        public string ReceiveName { get; set; }
        /// <summary>
        /// 收货人手机号
        /// </summary>
        public string ReceiveMobile { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string ReceiveAddress { get; set; }
        /// <summary>
        /// 省份id
        /// </summary>
        public int ProvinceId { get; set; }
        /// <summary>
        /// 城市id
        /// </summary>
        public int CityId { get; set; }
        /// <summary>
        /// 区县id
        /// </summary>
        public int CountyId { get; set; }
        /// <summary>
        /// 订单配送类型
        /// </summary>
        public DeliveryType DeliveryType { get; set; }
        /// <summary>
        /// 订单售后类型
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public OrderStatus Status { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public OrderType Type { get; set; }
        /// <summary>
        /// 下单留言
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 商家备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// 配送费用
        /// </summary>
        public decimal DeliveryMoney { get; set; }
        /// <summary>
        /// 促销优惠金额的总计
        /// </summary>
        public decimal PromotionMoney { get; set; }
        /// <summary>
        /// 订单调整后的价格总和，后加费用和金额
        /// </summary>
        public decimal AdjustMoney { get; set; }
        /// <summary>
        /// 订单调整前价格总和(不包含运费)
        /// </summary>
        public decimal AdjustBeforeMoney { get; set; }
        /// <summary>
        /// 实际下单价格总合
        /// </summary>
        public decimal TotalPayMoney { get; set; }
        /// <summary>
        /// 余额支付金额
        /// </summary>
        public decimal BalancePayMoney { get; set; }
        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        public decimal PointsDeductionMoney { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public int UsedPoints { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime PayDate { get; set; }
        /// <summary>
        /// 快递发货时间
        /// </summary>
        public DateTime DeliveryTime { get; set; }
        /// <summary>
        /// 签收时间
        /// </summary>
        public DateTime SignTime { get; set; }
        /// <summary>
        /// 订单完成时间
        /// </summary>
        public DateTime FinishTime { get; set; }
        /// <summary>
        /// 服务器当前时间
        /// </summary>
        public DateTime CurrentTime { get; set; }
        /// <summary>
        /// Goods lines of this order; there is no initializer, so the list stays null until it is
        /// assigned.
        /// </summary>
        public List<ShopOrderGoodsDto> ShopOrderGoodsDtos { get; set; }
        /// <summary>
        /// Address attached to the order; null until assigned, like the list above.
        /// </summary>
        public ShopOrderAddress ShopOrderAddress { get; set; }
        /// <summary>
        /// 快递公司名称
        /// </summary>
        public string LogisticsName { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string LogisticsNo { get; set; }
        
        /// <summary>
        /// 优惠券实体
        /// </summary>
        public OrderCoupons OrderCoupons { get; set; }
    }


}
