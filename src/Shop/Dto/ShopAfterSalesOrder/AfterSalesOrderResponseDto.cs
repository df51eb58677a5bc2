using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Detail of one after-sales order. FinishTime and CloseTime are not nullable, so they read as
    /// DateTime's default value until they are set.
    /// </summary>
    public class AfterSalesOrderResponseDto
    {
        /// <summary>
        /// 单号
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 售后状态
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; set; }

        /// <summary>
        /// 退款状态
        /// </summary>
        public RefundStatus RefundStatus { get; set; }

        /// <summary>
        /// 售后类型
        /// </summary>
        public AfterSaleType AfterSaleType { get; set; }

        /// <summary>
        /// 物流状态
        /// </summary>
        public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }

        /// <summary>
        /// 售后原因
        /// </summary>
        public string AfterSaleReason { get; set; }

        /// <summary>
        /// 凭证说明
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 凭证图片
        /// </summary>
        public List<string> Images { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int AfterSalesCount { get; set; }


        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundMoney { get; set; }


        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime FinishTime { get; set; }

        /// <summary>
        /// 关闭时间
        /// </summary>
        public DateTime CloseTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Address the user gave for this after-sales order; null until assigned.
        /// </summary>
        public ShopOrderAddress UserAfterSaleOrderAddress { get; set; }

        /// <summary>
        /// Supplier-side address; null until assigned.
        /// </summary>
        public SupplierResponseDto SupplierAddress { get; set; }

        /// <summary>
        /// Starts as an empty object, so its fields can be set without a null check.
        /// </summary>
        public AfterSalesOrderGood AfterSalesOrderGood { get; set; } = new AfterSalesOrderGood();
        /// <summary>
        /// Starts as an empty list, so an order with no records yields an empty list rather than
        /// null.
        /// </summary>
        public List<AfterSalesOrderRecords> AfterSalesOrderRecords { get; set; } = new List<AfterSalesOrderRecords>();

    }
    /// <summary>
    /// One entry in the after-sales history, written by the operator named in OperatorType.
    /// </summary>
    public class AfterSalesOrderRecords
    {
        public Guid Id { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; set; }

        /// <summary>
        /// 用户文案
        /// </summary>
        public string UserMessage { get; set; }

        /// <summary>
        /// 商家文案
        /// </summary>
        public string BusinessMessage { get; set; }

        /// <summary>
        /// 系统文案
        /// </summary>
        public string SystemMessage { get; set; }

        //物流信息 start
        public Guid LogisticsId { get; set; }
        /// <summary>
        /// 物流名称
        /// </summary>
        public string LogisticsName { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string LogisticsNo { get; set; }
        /// <summary>
        /// The first Logistic names the Dto.Logistic namespace; a bare Logistic here would resolve
        /// to that namespace, not to the type.
        /// </summary>
        public Logistic.Logistic Logistic { get; set; }
        //物流信息 end

        public OperatorType OperatorType { get; set; }

        public DateTime CreateTime { get; set; }

        public string NegotiationHistory { get; set; }


    }
}
