using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡创建实体类
/// </summary>
[Serializable]
public class EquityCardsCreateResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public bool Result { get; set; }
}
