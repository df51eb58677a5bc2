using System;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// 开户申请响应Dto（总体接口）
    /// </summary>
    public class BfAccountCreateResponseDto
    {
        /// <summary>
        /// 开户申请结果
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 开户申请流水表Id
        /// </summary>
        public Guid RegisterId { get; set; }
    }
}
