using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡价格Dto
/// </summary>
public class EquityCardPriceDto
{
    /// <summary>
    /// 权益卡Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 价格
    /// </summary>
    [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public decimal Price { get; set; }

    /// <summary>
    /// 图片
    /// </summary>
    [MaxLength(1000, ErrorMessage = ValidationMessage.MaxLength)]
    public string ICO { get; set; }

    /// <summary>
    /// 缩略图
    /// </summary>
    [MaxLength(1000, ErrorMessage = ValidationMessage.MaxLength)]
    public string Thumb { get; set; }
}
