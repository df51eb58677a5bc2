using System;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// Paged view of a payment account opening record. AccType is a raw int: 0 personal, 1
    /// corporate. CertificateNo is encrypted, so never compare it with a plain number.
    /// CertificateType codes differ in length: "00" versus "1". State is text, PENDING or SUCCESS.
    /// </summary>
    public class BfAccountCreatePageResponseDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string? MemberId { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string? TerminalId { get; set; }

        /// <summary>
        /// 账户类型：0-个人，1-企业
        /// </summary>
        public int AccType { get; set; }

        /// <summary>
        /// 商编
        /// </summary>
        public string? ContractNo { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string? TransSerialNo { get; set; }

        /// <summary>
        /// 宝付账户
        /// </summary>
        public string? LoginNo { get; set; }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string? Email { get; set; }

        /// <summary>
        /// 是否自由职业者:0-否,1-是
        /// </summary>
        public bool SelfEmployed { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string? CustomerName { get; set; }

        /// <summary>
        /// 小宝账户昵称
        /// </summary>
        public string? AliasName { get; set; }

        /// <summary>
        /// 证件号码加密后的密文
        /// </summary>
        public string? CertificateNo { get; set; }

        /// <summary>
        /// 证件类型：00-身份证，1-临时身份证，2-军官证
        /// </summary>
        public string? CertificateType { get; set; }

        /// <summary>
        /// 企业账户名称
        /// </summary>
        public string? CorporateName { get; set; }

        /// <summary>
        /// 开户状态：PENDING-待开户，SUCCESS-已开户
        /// </summary>
        public string? State { get; set; }

    }
}
