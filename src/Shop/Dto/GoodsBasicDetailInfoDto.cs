using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// 基本资料
    /// </summary>
    public class GoodsBasicDetailInfoDto
    {
        /// <summary>
        /// 商品类型
        /// </summary>
        public GoodsType Type { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 关联分类
        /// </summary>
        public List<CategoryDto> CategoryIds { get; set; }

        /// <summary>
        /// 商品标签
        /// </summary>
        public List<string> TagNames { get; set; }

        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 上架时间类型
        /// </summary>
        public GoodsOpeningTimeType OpeningTimeType { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime OpeningTime { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public List<string> Thumbs { get; set; }


        /// <summary>
        /// 商品视频
        /// </summary>
        public string VideoUrl { get; set; }

        /// <summary>
        /// 简要
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 分享语
        /// </summary>
        public string ShareSynopsis { get; set; }

        /// <summary>
        /// 商品状态
        /// </summary>
        public GoodsStatus Status { get; set; }


        /// <summary>
        /// 总库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 商品服务
        /// </summary>
        public bool IsAllowExchangeGoods { get; set; }

        /// <summary>
        /// 允许退货
        /// </summary>
        public bool IsAllowReturn { get; set; }

        /// <summary>
        /// 自动退款
        /// </summary>
        public bool IsAutoRefund { get; set; }

        ///<summary>
        ///赠品
        ///</summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 购买按钮
        /// </summary>
        public string PurchaseButton { get; set; }
    }
}
