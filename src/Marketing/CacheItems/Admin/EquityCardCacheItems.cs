using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing.CacheItems.Admin
{
    /// <summary>
    /// 权益卡 缓存Item
    /// </summary>
    [Volo.Abp.Caching.CacheName("EquityCard")]
    public class EquityCardCacheItems : EntityDto<Guid>
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public Guid EquityCardId { get; set; }
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; set; }
        /// <summary>
        /// 站点编号
        /// </summary>
        public string? SiteCode { get; set; }
        /// <summary>
        /// 站点名称
        /// </summary>
        public string? SiteName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 简介
        /// </summary>
        public string? Synopsis { get; set; }
        /// <summary>
        /// 背景颜色
        /// </summary>
        public string? BackGroundColor { get; set; }
        /// <summary>
        /// 背景图片
        /// </summary>
        public string? BackGroundImage { get; set; }
        /// <summary>
        /// 有效期类型 固定 时长
        /// </summary>
        public ValidityType ValidityType { get; set; }
        /// <summary>
        /// 时间单位类型，0 天，1月，2年
        /// </summary>
        public TimeUnit TimeUnit { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public int ValidityCount { get; set; }
        /// <summary>
        /// 有效期起始时间
        /// </summary>
        public DateTime ValidityStartTime { get; set; }
        /// <summary>
        /// 有效期结束时间
        /// </summary>
        public DateTime ValidityEndTime { get; set; }
        /// <summary>
        /// 客服电话
        /// </summary>
        public string? ServiceMobile { get; set; }
        /// <summary>
        /// 配置 次数 折扣 积分兑换 余额返还 赠送权益卡
        /// </summary>
        public EquityCardConfigDto? Config { get; set; }
        /// <summary>
        /// 是否可转赠
        /// </summary>
        public bool IsCanShared { get; set; } = false;
        /// <summary>
        /// 协议
        /// </summary>
        public string Agreement { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; } = 0;
        /// <summary>
        /// 权益卡领取类型
        /// </summary>
        public EquityCardGetType GetType { get; set; }
        /// <summary>
        /// 权益卡价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 累计购买次数
        /// </summary>
        public int TotalPayCount { get; set; }
        /// <summary>
        /// 累计购买金额
        /// </summary>
        public decimal TotalPayMoney { get; set; }
        /// <summary>
        /// 累计赠送积分
        /// </summary>
        public int TotalPoints { get; set; }
        /// <summary>
        /// 限领次数
        /// </summary>
        public int LimitCount { get; set; }
        /// <summary>
        /// 背景类型
        /// </summary>
        public BackGroundType BackGroundType { get; set; }
        /// <summary>
        /// 跳转地址
        /// </summary>
        public string? TargetUrl { get; set; }
        /// <summary>
        /// 参与分销
        /// </summary>
        public bool IsDistribution { get; set; } = false;
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; } = 0;
        /// <summary>
        /// 权益卡ICO
        /// </summary>
        public string? ICO { get; set; }
        /// <summary>
        /// 权益
        /// </summary>
        public List<Guid>? EquityIds { get; set; }
    }
}
