/*
 * Response for deleting a distribution level, holding one boolean Result.
 */
namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    /// <summary>
    /// 删除分销等级
    /// </summary>
    public class DeleteDistributionLevelResponseDto
    {
        public bool Result { get; set; }
    }
}
