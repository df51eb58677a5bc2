using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Only Name and Code are required, and no field has a length limit. Config is a plain string
    /// whose content is not checked here.
    /// </summary>
    public class UpdateEquityRequestDto
    {
        /// <summary>
        /// 权益名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]

        public string Name { get; set; }


        /// <summary>
        /// 权益编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]

        public string Code { get; set; }


        /// <summary>
        /// 权益简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public string ICO { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>
        public string Thumb { get; set; }

        /// <summary>
        /// 等级配置
        /// </summary>
        public string Config { get; set; }
    }
}
