namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Sort is an int, and nothing requires it to be unique across entries.
    /// </summary>
    public class OrderGoodsAdditionalInformationDto
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
