using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// All three filters may be null. Paging fields come from PagingBase.
    /// </summary>
    public class BfAccountCreatePageRequestDto : PagingBase
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string? MemberId { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string? TerminalId { get; set; }

        /// <summary>
        /// 宝付个人账户
        /// </summary>
        public string? LoginNo { get; set; }

    }
}
