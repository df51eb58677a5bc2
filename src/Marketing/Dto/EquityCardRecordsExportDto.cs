using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// Lower-case names match the name, cardNum, mobile and signatureImg fields of the card config,
    /// plus the baby details used in exports.
    /// </summary>
    public class EquityCardRecordsExportDto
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
        /// 宝宝性别
        /// </summary>
        public string babySex { get; set; }

        /// <summary>
        /// 宝宝姓名
        /// </summary>
        public string babyName { get; set; }

        /// <summary>
        /// 宝宝身份证
        /// </summary>
        public string babyCard { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string signatureImg { get; set; }
    }

    /// <summary>
    /// Adds member columns; CreateDate is already formatted as text, not a DateTime.
    /// </summary>
    public class EquityCardRecordsExportInfoDto : EquityCardRecordsExportDto
    {
        /// <summary>
        /// 会员名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public string CreateDate { get; set; }

        /// <summary>
        /// unionId
        /// </summary>
        public string UnionId { get; set; }
    }

    /// <summary>
    /// Flat export row. InviterName is documented as the member level, not the inviter. Lower-case
    /// name, cardNum and mobile are the mother's details, while capital Mobile is the member's
    /// phone. The two mobile properties differ only in case, so anything that matches names without
    /// regard to case treats them as one. Money is nullable.
    /// </summary>
    public class EquityCardRecordsExportFormDto
    {
        /// <summary>
        /// 会员名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 权益卡名称
        /// </summary>
        public string EquityCardName { get; set; }

        /// <summary>
        /// 有效期时间
        /// </summary>
        public string ValidiTimeStr { get; set; }

        /// <summary>
        /// 充值日期
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        public string InviterName { get; set; }

        /// <summary>
        /// unionId
        /// </summary>
        public string UnionId { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string WeChatNickName { get; set; }

        /// <summary>
        /// 邀请员工
        /// </summary>
        public string ConsultantName { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? Money { get; set; }

        /// <summary>
        /// 充值状态名称
        /// </summary>
        public string StatusName { get; set; }

        /// <summary>
        /// 妈妈名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 妈妈身份证
        /// </summary>
        public string cardNum { get; set; }

        /// <summary>
        /// 妈妈手机号
        /// </summary>
        public string mobile { get; set; }
    }
}
