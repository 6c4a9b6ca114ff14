/*
 * String-only payload types: one for a coupon, one for a pushed live item, and an empty
 * login-reply type. Every field is a string, even goodsIndex and NoticeType, so numeric values are
 * converted before assignment. For example, GoodsList2200.NoticeType is an int and must become a
 * string here. SendAllCoupons is created along with each GoodsList2200 row as its BAC.
 */
namespace BELSAVEL.ElteniaLink
{
    /// <summary>
    /// 上报后台的券信息
    /// </summary>
    public class SendAllCoupons
    {
        public string zb_id { get; set; }
        public string num_iid { get; set; }
        public string coupons_id { get; set; }
        public string seller_id { get; set; }
        public string coupons_price { get; set; }
        public string coupons_time { get; set; }
        public string coupons_url { get; set; }
        public string gonggao { get; set; }
        public string coupons_tj { get; set; }
        public string func_Name { get; set; }
    }

    /// <summary>
    /// 上报后台的直播宝贝
    /// </summary>
    public class SendPushItemsInfo
    {
        public string liveId { get; set; }
        public string num_iid { get; set; }
        public string title { get; set; }
        public string picture { get; set; }
        public string price { get; set; }
        public string shopName { get; set; }
        public string seller_id { get; set; }
        public string coupons_id { get; set; }
        public string coupons_price { get; set; }
        public string coupons_time { get; set; }
        public string coupons_tj { get; set; }
        public string coupons_url { get; set; }
        public string gonggao { get; set; }
        public string goodsIndex { get; set; }
        /// <summary>
        /// A string here, while the matching NoticeType on GoodsList2200 is an int.
        /// </summary>
        public string NoticeType { get; set; }
        public string zb_id { get; set; }
        public string func_Name { get; set; }
    }

    public class RecvNewLogin
    {
    }
}
