using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// Holds no price or stock. Besides Id it has only type, name, introduction and thumbnail.
/// </summary>
public class GoodsGiftPageResponseDto
{
    public Guid Id { get; set; }

    /// <summary>
    /// 赠品类型
    /// </summary>
    public GoodsGiftType Type { get; set; }

    /// <summary>
    /// 赠品名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 赠品说明
    /// </summary>
    public string Introduction { get; set; }

    /// <summary>
    /// 赠品缩略图
    /// </summary>
    public string Thumb { get; set; }
}
