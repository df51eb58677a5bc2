using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡删除实体类
/// </summary>
[Serializable]
public class EquityCardsDeleteResponseDto
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public bool Result { get; set; }
}
