namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// Holds the request and order endpoints plus certificate file names. PrivatePw carries a
    /// certificate password, so keep this object out of logs and responses.
    /// </summary>
    public class BfAccountConfigDto
    {   
        /// <summary>
        /// 请求Api链接
        /// </summary>
        public string? ApiUrl { get; set; }
        /// <summary>
        /// Pfx证书名称
        /// </summary>
        public string? PfxFileName { get; set; }
        /// <summary>
        /// 证书密码
        /// </summary>
        public string? PrivatePw { get; set; }
        /// <summary>
        /// Cer证书名称
        /// </summary>
        public string? CerFileName { get; set; }
        /// <summary>
        /// 下单Api链接
        /// </summary>
        public string? PayApiUrl { get; set; }

    }
}
