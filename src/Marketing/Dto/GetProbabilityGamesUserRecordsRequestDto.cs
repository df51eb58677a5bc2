using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 获取概率游戏记录请求实体类
/// </summary>
public class GetProbabilityGamesUserRecordsRequestDto : PagingBase
{
    /// <summary>
    /// 奖品类型
    /// </summary>
    [EnumDataType(typeof(PrizeType), ErrorMessage = "未知类型")]
    public PrizeType? PrizeType { get; set; }
}
