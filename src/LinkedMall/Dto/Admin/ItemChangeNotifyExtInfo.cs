/*
 * Payload shapes for item-change notices, one class per notice kind.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class NoticeType_Item
    {
        public long skuId { get; set; }
    }
    /// <summary>
    /// Inherits skuId from NoticeType_Item; the other SKU notice classes declare their own skuId
    /// instead.
    /// </summary>
    public class NoticeType_MODIFY_PRICE: NoticeType_Item
    {
        /// <summary>
        /// Both prices are whole numbers held as long, so they carry no fractional part.
        /// </summary>
        public long oldPriceCent { get; set; }
        public long newPriceCent { get; set; }
    }
    public class NoticeType_EDIT_ITEM
    {
        public string title { get; set; }
        public string mainPicUrl { get; set; }
        /// <summary>
        /// Image list for the item; null unless supplied.
        /// </summary>
        public List<string> images { get; set; }
        public string descOption { get; set; }
        /// <summary>类目Id</summary>
        public long? categoryId { get; set; }
        /// <summary>类目名称</summary>
        public string? categoryName { get; set; }
    }
    public class NoticeType_CHANGE_SKU_TITLE
    {
        public long skuId { get; set; }
        public string skuTitle { get; set; }
    }
    public class NoticeType_CHANGE_SKU_IMAGE
    {
        public long skuId { get; set; }
        public string skuPicUrl { get; set; }
    }    
}
