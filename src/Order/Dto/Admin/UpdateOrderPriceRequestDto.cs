using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 修改总订单价格请求Dto
/// </summary>
public class UpdateOrderPriceRequestDto
{
    /// <summary>
    /// 总订单实付金额
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public decimal TotalPayMoney { get; set; }
}
