/*
 * Describes the tracking of a shop order shipment: a tracking number plus a Logistic record
 * holding courier details, a status and a list of timestamped trace entries.
 */
using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto.Logistic
{
    public class GetShopOrderLogisticResponseDto
    {
      public string LogisticsNo { get; set; }

      public Logistic Logistic { get; set; }


    }

  /// <summary>
  /// Also used as the Logistic field of AfterSalesOrderRecords; LogisticsStatus is held as a
  /// string, and trace times here are DateTime values rather than numbers.
  /// </summary>
  public class Logistic
  {
    ///物流公司编码

    public string CpCode { get; set; }
    ///运单号

    public string MailNo { get; set; }
    ///物流公司电话

    public string CpMobile { get; set; }
    ///物流公司名称

    public string LogisticsCompanyName { get; set; }
    ///物流公司链接

    public string CpUrl { get; set; }
    ///揽件时间

    public string TakeTime { get; set; }
    ///物流状态描述

    public string LogisticsStatusDesc { get; set; }
    ///物流状态:1货物已揽件,2在途中,3货物已签收,4问题件,5货物转寄',99异常

    public string LogisticsStatus { get; set; }
    ///物流轨迹信息

    public List<LogisticsTraceInfo> LogisticsTraceInfo { get; set; }

  }

  /// <summary>
  /// 物流轨迹信息
  /// </summary>
  public class LogisticsTraceInfo
  {
    /// <summary>
    /// 发生时间
    /// </summary>
    public DateTime Time { get; set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; set; }

  }
}
