namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// Both flags default to false, so no proof or description is demanded unless a flag is set.
    /// Reason may be null.
    /// </summary>
    public class AfterSalesReasonResponseDto

    {
        /// <summary>
        /// 售后原因Id
        /// </summary>
        public long ReasonTextId { get; set; }
        /// <summary>
        /// 售后原因
        /// </summary>
        public string? Reason { get; set; }

        /// <summary>
        /// 是否必须上传凭证：false不需要，true需要
        /// </summary>
        public bool ProofRequired { get; set; } = false;

        /// <summary>
        /// 是否必须输入退款说明：false不需要，true需要
        /// </summary>
        public bool RefundDescRequired { get; set; } = false;
    }
}
