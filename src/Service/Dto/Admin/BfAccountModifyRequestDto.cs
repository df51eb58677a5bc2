using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// 开户信息修改接口请求Dto
    /// </summary>
    public class BfAccountModifyRequestDto
    {
        /// <summary>
        /// 开户申请流水表Id
        /// </summary>
        [Required]
        public Guid RegisterId { get; set; }

        /// <summary>
        /// 银行账户号
        /// </summary>
        [Required]
        public string CardNo { get; set; }

        /// <summary>
        /// 银行卡开户行编号
        /// </summary>
        [Required]
        public string BankName { get; set; }

        /// <summary>
        /// 开户银行所在省
        /// <para>省级行政区划代码（参考宝付</para>
        /// </summary>
        [Required]
        public string DepositBankProvince { get; set; }

        /// <summary>
        /// 开户银行所在市
        /// <para>（市级行政区划代码（参考宝付</para>
        /// </summary>
        [Required]
        public string DepositBankCity { get; set; }

        /// <summary>
        /// 开户支行名称
        /// </summary>
        [Required]
        public string DepositBankName { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// 联系人手机号
        /// </summary>
        public string ContactMobile { get; set; }

        /// <summary>
        /// 法人手机号
        /// </summary>
        public string CorporateMobile { get; set; }
    }
}
