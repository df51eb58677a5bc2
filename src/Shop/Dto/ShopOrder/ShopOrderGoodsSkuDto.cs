using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 订单商品Sku信息
/// </summary>
public class ShopOrderGoodsSkuDto
{
    /// <summary>
    /// 商品SkuId
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid SKUId { get; set; }

    /// <summary>
    /// 购买数量
    /// </summary>
    [Range(1, int.MaxValue, ErrorMessage = "{0}必须大于0。")]
    public int SKUGoodsCount { get; set; }

    /// <summary>
    /// 营销活动Id
    /// </summary>
    public Guid? MarketingId { get; set; }

    /// <summary>
    /// 营销活动类型
    /// </summary>
    public ShopMarketingType? MarketingType { get; set; }

    /// <summary>
    /// 团长拼团Id（若团拼则传订单拼团的Id，否则为空）
    /// </summary>
    public Guid GroupSolitaireId { get; set; } = Guid.Empty;
}
