using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// 开户申请请求Dto（总体接口）
    /// </summary>
    public class BfAccountCreateRequestDto
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        /// <remarks>自定义的会员编号，可用来唯一标识分账会员，不能重复</remarks>
        [Required]
        public string MemberId { get; set; }

        /// <summary>
        /// 账户体系
        /// <para>（1:民营商家,2:政企客户,3:小微商户H5,4:小微商户,5:境外商户）</para>
        /// </summary>
        [Required]
        public int AccType { get; set; } = 2;

        /// <summary>
        /// 终端号
        /// </summary>
        /// <remarks>由宝付统一分配，唯一标识平台号下的会员号系统类型</remarks>
        [Required]
        public string TerminalId { get; set; }

        /// <summary>
        /// 登录号
        /// </summary>
        [Required]
        public string LoginNo { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [Required]
        public string Email { get; set; }

        /// <summary>
        /// 客户名称
        /// <para>商户填写 - 企业名称</para>
        /// <para>个人填写 - 姓名</para>
        /// </summary>
        [Required]
        public string CustomerName { get; set; }
        /// <summary>
        /// 别名
        /// <para>主体是个人需要填写</para>
        /// </summary>
        public string AliasName { get; set; }

        /// <summary>
        /// 营业执照类型
        /// </summary>
        [Required]
        public string CertificateType { get; set; } = "LICENSE";

        /// <summary>
        /// 证件号
        /// </summary>
        [Required]
        public string CertificateNo { get; set; }

        /// <summary>
        /// 法人姓名
        /// </summary>
        [Required]
        public string CorporateName { get; set; }

        /// <summary>
        /// 法人证件类型（姓名）
        /// </summary>
        [Required]
        public string CorporateCertType { get; set; } = "ID";

        /// <summary>
        /// 法人证件号（姓名）
        /// </summary>
        [Required]
        public string CorporateCertId { get; set; }

        /// <summary>
        /// 法人手机号
        /// </summary>
        public string CorporateMobile { get; set; }

        /// <summary>
        /// 行业编码
        /// </summary>
        [Required]
        public string IndustryId { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// 联系人手机号
        /// </summary>
        public string ContactMobile { get; set; }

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
        /// 企业注册金额（万元）
        /// <para>政企客户达额度必填 - （8-1000之间，且为8的倍数，建议20）</para>
        /// </summary>
        public string RegisterCapital { get; set; }

        /// <summary>
        /// 对公户户名
        /// <para>账户名称、银行卡号需姓名一致</para>
        /// </summary>
        public string CardUserName { get; set; }

        /// <summary>
        /// 平台号
        /// <para>当账户体系是小微商户时，需要上送平台号和平台终端号</para>
        /// </summary>
        public string PlatformNo { get; set; }

        /// <summary>
        /// 平台终端号
        /// <para>当账户体系是小微商户时，需要上送平台号和平台终端号</para>
        /// </summary>
        public string PlatformTerminalId { get; set; }
        /// <summary>
        /// 1 自然人无营业执照 true
        /// 0 否
        /// </summary>
        public bool SelfEmployed { get; set; } = false;

        /// <summary>
        /// 资质对应流水号
        /// <para>为空代表不需要补传资质</para>
        /// </summary>
        public string QualificationTransSerialNo { get; set; }

        /// <summary>
        /// 通知 URL
        /// <para>开户是异步返回</para>
        /// </summary>
        public string NotifyUrl { get; set; }
    }
}
