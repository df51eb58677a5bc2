using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Public;

/// <summary>
/// Price entry for one equity card. Thumb carries the card background image. ActivationPrice is
/// nullable and, per its own note, left empty.
/// </summary>
public class EquityCardPriceDto
{
    /// <summary>
    /// 权益卡ID
    /// </summary>
    public Guid Id { get; set; }
    
    /// <summary>
    /// 价格
    /// </summary>
    public decimal Price { get; set; }
    
    /// <summary>
    /// 角标
    /// </summary>
    public string ICO { get; set; }
    
    /// <summary>
    /// 权益卡背景图片
    /// </summary>
    public string Thumb { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }
    
    /// <summary>
    /// 描述
    /// </summary>
    public string Synopsis { get; set; }
    
    /// <summary>
    /// 激活价格(用不上 填空)
    /// </summary>
    public decimal? ActivationPrice { get; set; }
}
