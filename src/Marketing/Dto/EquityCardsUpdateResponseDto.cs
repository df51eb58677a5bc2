using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡修改实体类
/// </summary>
[Serializable]
public class EquityCardsUpdateResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public bool Result { get; set; }
}
