namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    /// <summary>
    /// Renaming these lower camel case properties can change the serialized field names.
    /// townDivisionCode is the only nullable field.
    /// </summary>
    public class DeliveryAddress
    {
        /// <summary>
        /// 行政区划代码
        /// </summary>
        public string divisionCode { get; set; }

        /// <summary>
        /// 镇下的行政区划代码,当省份为直辖市且没有区只有镇时必填
        /// </summary>
        public string? townDivisionCode { get; set; }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string fullName { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 详细的镇级下收货地址
        /// </summary>
        public string addressDetail { get; set; }
    }
}
