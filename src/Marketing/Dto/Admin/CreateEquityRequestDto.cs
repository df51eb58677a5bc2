using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
	/// 新建权益卡Dto
	/// </summary>
	public class CreateEquityRequestDto
    {
		/// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 卡名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Name { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public string ICO { get; set; }

        /// <summary>
        /// 背景图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 卡标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Code { get; set; }

        /// <summary>
        /// 概述
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 权益包配置
        /// </summary>
        public string Config { get; set; }
    }
}
