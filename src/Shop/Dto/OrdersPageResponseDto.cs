using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Holds two sets of recipient data. One is ReceiveName, ReceiveMobile and ReceiveAddress. The
    /// other is AddressUserName, Mobile and Address with province, city and county parts. Nothing
    /// here keeps the two sets in step. ProvinceId, CityId and CountyId default to 0 and are null
    /// only when set to null. TotalPayMoney, Status and AfterSaleStatus are nullable, so callers
    /// must handle missing values.
    /// </summary>
    public class OrdersPageResponseDto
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
        /// 下单时间
        /// </summary>
        public DateTime CreateTime { get; set; }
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
        /// 订单配送类型
        /// </summary>
        public DeliveryType? DeliveryType { get; set; }
        /// <summary>
        /// 实际下单价格总合
        /// </summary>
        public decimal? TotalPayMoney { get; set; }
        /// <summary>
        /// 订单售后类型
        /// </summary>
        public AfterSaleStatus? AfterSaleStatus { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public OrderStatus? Status { get; set; }
        /// <summary>
        /// 下单留言
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 商家备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 订单商品
        /// </summary>
        public string ShopOrderGoodsStr { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public int UsedPoints { get; set; }
        /// <summary>
        /// Lists the goods next to the ShopOrderGoodsStr text. Either one may be filled without the
        /// other.
        /// </summary>
        public List<ShopOrderGoodsDto> ShopOrderGoodsDtos { get; set; }
        /// <summary>
        /// 快递公司名称
        /// </summary>
        public string LogisticsName { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string LogisticsNo { get; set; }
        /// <summary>
        /// 地址收货人名称
        /// </summary>
        public string AddressUserName { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 省份名称
        /// </summary>
        public string ProvinceName { get; set; }
        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 区县名称
        /// </summary>
        public string CountyName { get; set; }
        /// <summary>
        /// 省份id
        /// </summary>
        public int? ProvinceId { get; set; } = 0;
        /// <summary>
        /// 城市id
        /// </summary>
        public int? CityId { get; set; } = 0;
        /// <summary>
        /// 区县id
        /// </summary>
        public int? CountyId { get; set; } = 0;
    }
}
