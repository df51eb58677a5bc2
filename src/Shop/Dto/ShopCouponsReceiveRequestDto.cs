/*
 * Request with one nullable Id, so Required rejects null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto;

public class ShopCouponsReceiveRequestDto
{
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid? Id { get; set; }
}
