namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// 权益卡配置项
    /// </summary>
    public class EquityCardPriceCalculateConfigDto
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public string cardNum { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 是否灵活用工 1：是，2：否
        /// </summary>
        public int isSocial { get; set; }
        /// <summary>
        /// 保险方案(0:意外险;1:综合险)
        /// </summary>
        public int ensurePlan { get; set; } = 0;
        /// <summary>
        /// 是否有尊享会员[1:是,0:否]
        /// </summary>
        public int benefit { get; set; } = 0;

        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string signatureImg { get; set; }

        /// <summary>
        /// 预产期
        /// </summary>
        public CurrentBirthWeeks BirthWeeks { get; set; }
    }

    /// <summary>
    /// Wraps one free-text AdditionalInformation string.
    /// </summary>
    public class EquityCardPriceCalculateConfigInfoDto
    {
        public string AdditionalInformation { get; set; }
    }

    /// <summary>
    /// 权益卡配置项
    /// </summary>
    public class EquityCardPriceCalculateConfigExportDto
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public string cardNum { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 是否灵活用工 1：是，2：否
        /// </summary>
        public string isSocial { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string signatureImg { get; set; }
        
        /// <summary>
        /// 方案
        /// </summary>
        public string planName { get; set; }

        /// <summary>
        /// 保险方案(0:意外险;1:综合险)
        /// </summary>
        public string isHealth { get; set; }

        /// <summary>
        /// 是否有尊享会员[1:是,0:否]
        /// </summary>
        public string isEnsure { get; set; }
    }

    /// <summary>
    /// Gestational age split into whole weeks plus leftover days, for example 38 weeks and 3 days.
    /// </summary>
    public class CurrentBirthWeeks
    {
        /// <summary>
        /// 孕周
        /// </summary>
        public int Weeks { get; set; }

        /// <summary>
        /// 孕天
        /// </summary>
        public int Days { get; set; }
    }
}
