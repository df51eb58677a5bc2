namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{   
    /// <summary>
    /// Result is false until set, and false means failure.
    /// </summary>
    public class RenderDistributionOrderResponseDto
    {   
        /// <summary>
        /// true 成功 false 失败
        /// </summary>
        public bool Result { get; set; }
    }
}
