/*
 * Sets IsPublic for the record with Id; both are value types, so [Required] always passes and an
 * omitted IsPublic stays true.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto;

public class PubilcShopGroupSolitaireRequestDto
{
    /// <summary>
    /// id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid Id { get; set; }
    /// <summary>
    /// 是否为公开
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public bool IsPublic { get; set; } = true;
}
