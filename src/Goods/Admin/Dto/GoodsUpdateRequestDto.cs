using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 修改商品请求DTO
    /// </summary>
    public class GoodsUpdateRequestDto
    {
        /// <summary>
        /// 商品基础信息
        /// </summary>
        public GoodsBasicInfoDto GoodsBasicInfo { get; set; }

        /// <summary>
        /// 商品详情
        /// </summary>
        public string GoodsInfoIntroduce { get; set; }

        /// <summary>
        /// 商品SKU
        /// </summary>
        public List<GoodsSKUUpdateDto> GoodsSkus { get; set; }

        /// <summary>
        /// 库存和购买模块
        /// </summary>
        public StockAndPurchaseLimitsDto StockAndPurchaseLimits { get; set; }

        /// <summary>
        /// 要删除的SKUID
        /// </summary>
        public List<Guid> DeleteSkuId { get; set; }

        /// <summary>
        /// 更新配送设置
        /// </summary>
        public DeliveryConfitDto DeliveryConfigs { get; set; }

        /// <summary>
        /// 分销配置信息
        /// </summary>
        public DistributionConfigDto DistributionConfig { get; set; } = new DistributionConfigDto();

        /// <summary>
        /// 配置选择赠品信息
        /// </summary>
        public List<GiftDto> Gifts { get; set; }
    }

    /// <summary>
    /// 请求商品SKU Dto
    /// </summary>
    public class GoodsSKUUpdateDto
    {
        /// <summary>
        /// SKU ID
        /// </summary>
        public Guid? SkuId { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 规格信息
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Specifications { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal Price { get; set; } = 0;

        /// <summary>
        /// 库存
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Stock { get; set; } = 0;

        /// <summary>
        /// 市场价格
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal MarketPrice { get; set; } = 0;

        /// <summary>
        /// 成本价
        /// </summary>
        [Range(0, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal CostPrice { get; set; } = 0;

        /// <summary>
        /// 缩略图图片路径
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; set; }

        /// <summary>
        /// 其他图片路径 多个以半角逗号相隔
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Images { get; set; }

        /// <summary>
        /// 商家SKU编码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; set; }

        /// <summary>
        /// SKU条形码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string BarCode { get; set; }

        /// <summary>
        /// 是否默认SKU 当商品为单规格时此字段值为1， 多规格时此字段为0
        /// </summary>
        public bool IsDefaults { get; set; }

        /// <summary>
        /// 权益卡价格
        /// </summary>
        public List<EquityCardPriceDto> EquityCardPrice { get; set; }

        /// <summary>
        /// 外部SKU编码
        /// </summary>
        public long LMSkuId { get; set; }

		/// <summary>
		/// 排序值
		/// </summary>
		[Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
		public int Sort { get; set; } = 0;
	}
}
