/*
 * Data shapes for two versions of the live-item list response and for the item grid. The version 2
 * response nests GoodsList2200 rows under data.itemList. Version 3 nests CitemList groups, and
 * each group holds plain Goods. GoodsList2200 repeats the Goods fields, has its own goodsList, and
 * carries coupon, notice and report data. Browsable attributes limit the grid columns to the five
 * properties with display names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BELSAVEL;

namespace ELTENIA.tb_server
{
    /// <summary>
    /// 直播宝贝列表 2.0 的应答
    /// </summary>
    public class SellerGoods
    {
        /// <summary>
        /// Null when the response has no data, so callers check it before reading itemList.
        /// </summary>
        public GoodsData data { get; set; }
    }

    public class GoodsData
    {
        public List<GoodsList2200> itemList { get; set; }
    }

    public class ExtendVal
    {
        public string customizedItemRights { get; set; }
    }

    public class Goods
    {
        public long createTime { get; set; }
        public bool duplicate { get; set; }
        public ExtendVal extendVal { get; set; }
        public bool favored { get; set; }
        public int groupNum { get; set; }
        public bool hasDiscount { get; set; }
        public string itemH5TaokeUrl { get; set; }
        public string itemId { get; set; }
        public string itemName { get; set; }
        public string itemPic { get; set; }
        /// <summary>
        /// Prices stay as the received strings; nothing here parses them as numbers.
        /// </summary>
        public string itemPrice { get; set; }
        public string itemUrl { get; set; }
    }

    /// <summary>
    /// 宝贝表格的一行, 也是宝贝列表中的一组
    /// </summary>
    public class GoodsList2200 : IGuid
    {
        [DisplayName("图片")]
        [Browsable(true)]
        public Image Pic { get; set; }

        [DisplayName("宝贝名称")]
        [Browsable(true)]
        public string itemName { get; set; }

        [DisplayName("价格")]
        [Browsable(true)]
        public string itemPrice { get; set; }

        [DisplayName("券信息")]
        [Browsable(true)]
        public string CouponInfo { get; set; }

        [DisplayName("公告")]
        [Browsable(true)]
        public string notice { get; set; }

        /// <summary>
        /// Hidden from the grid; holds the goods of the group this row stands for.
        /// </summary>
        [Browsable(false)]
        public List<Goods> goodsList { get; set; }
        [Browsable(false)]
        public long createTime { get; set; }
        [Browsable(false)]
        public bool duplicate { get; set; }
        [Browsable(false)]
        public ExtendVal extendVal { get; set; }
        [Browsable(false)]
        public bool favored { get; set; }
        [Browsable(false)]
        public int groupNum { get; set; }
        [Browsable(false)]
        public bool hasDiscount { get; set; }
        [Browsable(false)]
        public string itemH5TaokeUrl { get; set; }
        [Browsable(false)]
        public string itemId { get; set; }
        [Browsable(false)]
        public string itemPic { get; set; }
        [Browsable(false)]
        public string itemUrl { get; set; }
        [Browsable(false)]
        public string right { get; set; }
        [Browsable(false)]
        public string CouponType { get; set; }
        [Browsable(false)]
        public string CouponPrice { get; set; }
        /// <summary>
        /// CouponEndPrice is the only numeric coupon field; the other coupon values stay strings.
        /// </summary>
        [Browsable(false)]
        public decimal CouponEndPrice { get; set; }
        [Browsable(false)]
        public string CouponInfoLink { get; set; }
        [Browsable(false)]
        public string CouponID { get; set; }
        [Browsable(false)]
        public string CouponSellerID { get; set; }
        [Browsable(false)]
        public string CouponNotice { get; set; }
        [Browsable(false)]
        public bool CouponCheck { get; set; }
        [Browsable(false)]
        public int NoticeType { get; set; }
        [Browsable(false)]
        public string SellerUser { get; set; }
        /// <summary>
        /// Created with each row, so every row has a report object to fill without a null check.
        /// </summary>
        [Browsable(false)]
        public BELSAVEL.ElteniaLink.SendAllCoupons BAC { get; set; } = new BELSAVEL.ElteniaLink.SendAllCoupons();

        /// <summary>
        /// Rows are keyed by itemId, so two rows with the same itemId share a key, and a null
        /// itemId gives a null key.
        /// </summary>
        public string GetGuid()
        {
            return itemId;
        }
    }

    /// <summary>
    /// 直播宝贝列表 3.0 的应答
    /// </summary>
    public class V3ItemsInfo
    {
        /// <summary>
        /// Null when the response has no data, as in the version 2 shape.
        /// </summary>
        public V3ItemsData data { get; set; }
    }

    public class V3ItemsData
    {
        public List<CitemList> itemList { get; set; }
    }

    public class CitemList
    {
        /// <summary>
        /// Unlike version 2 rows, a version 3 group carries only goodsList, without item fields of
        /// its own.
        /// </summary>
        public List<Goods> goodsList { get; set; }
    }
}
