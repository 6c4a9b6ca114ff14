/*
 * Fetches a user's live-room list and one room's product list from the platform's web endpoints,
 * using the current user's cookies, and fills in each product with a cached thumbnail, coupon
 * settings read from a local INI file and a rights text. GetJsonLiveList produces JsonLiveListData
 * entries. One of them goes to ReadLiveItemsData, which signs two requests with the m_h5_tk token,
 * a timestamp and app_key, and merges the rights from the second response into the products of the
 * first. It then appends those products to the caller's list. For each product it raises
 * EventDownLoadItems, checks coupon expiry and hands a coupon report to Emergency.AddData. All
 * state is shared through CookieManager.Instance and through the Pic\ and Data\ folders, which
 * resolve against the process's current directory. The remaining classes are Json.NET shapes for
 * these responses and for coupon responses.
 */
using DotnetSpider.Core.HttpHelpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ELTENIA;
using ELTENIA.tb_server;

namespace BELSAVEL
{
    /// <summary>
    /// Holds no per-call state apart from the static event, so every subscriber stays attached
    /// across calls and is notified by every call.
    /// </summary>
    public static class LiveRoomItems
    {
        /// <summary>
        /// Used twice per request, once inside the signed text and once as the appKey URL
        /// parameter, so both places must carry the same value or the sign will not match.
        /// </summary>
        private const string app_key = "YOUR_APP_KEY";

        /// <summary>
        /// Receives a zero-based running count of products processed in one call. Only groups that
        /// contain goods advance it.
        /// </summary>
        public static event Action<int> EventDownLoadItems;

        /// <summary>
        /// Returns Normal once the first product list has been read, even if later steps fail.
        /// Products are appended to items, which is never cleared here, so calling twice with the
        /// same list adds the products twice.
        /// </summary>
        public static TBHR_Items ReadLiveItemsData(JsonLiveListData live, ref List<GoodsList2200> items)
        {
            if (items == null)
                items = new List<GoodsList2200>();

            string path = "";

            if (live == null)
            {
                path = "Error - JsonLiveListData is null at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path);
                return TBHR_Items.JsonLiveListDataNull;
            }

            string data, sign_text;
            string sign, timestamp, m_h5_tk;
            HttpItem new_item;

            // Percent-encoded request data carrying live.id and live.accountID. The URL sends it
            // encoded, but the sign below is computed over its decoded form.
            data = "%7B%22liveId%22%3A%22" + live.id + "%22%2C%22creatorId%22%3A" + live.accountID + "%2C%22n%22%3A300%2C%22groupNum%22%3A0%7D";
            // One timestamp is shared by the sign text and the t parameter of the same request. A
            // fresh one is taken for the second request.
            timestamp = HttpHelper.Get13longtime;
            // The token is read before any request is sent. A null token ends the call with
            // m_h5_tk_null and leaves items unchanged.
            m_h5_tk = CookieManager.Instance.Get_m_h5_tk();
            if (m_h5_tk == null)
            {
                path = "Error - Get_m_h5_tk is null at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path);
                return TBHR_Items.m_h5_tk_null;
            }
            new_item = new HttpItem()
            {
                Method = "get",
                Cookie = HttpHelper.CookieCollectionToStrCookie(),
            };
            // The sign is the MD5 of "token&timestamp&app_key&decoded data", in this order.
            // Changing data, the order of the parts or the encoding after this point would make
            // the sign disagree with the URL.
            sign_text = m_h5_tk + "&" + timestamp + "&" + app_key + "&" + HttpUtility.UrlDecode(data, Encoding.GetEncoding("UTF-8"));
            sign = BELSAVEL.Safe.MD5.GetMD5Hash(sign_text);
            new_item.URL = "https://h5api.m.taobao.com/h5/mtop.mediaplatform.video.livedetail.itemlist.withpagination/2.0/?jsv=2.4.11&appKey=" + app_key + "&t=" + timestamp + "&sign=" + sign
                + "&api=mtop.mediaplatform.video.livedetail.itemlist.withpagination&v=2.0&type=jsonp&dataType=jsonp&callback=mtopjsonp1&data=" + data;
            new_item.Referer = "https://liveplatform.taobao.com/live/live%20detail.htm";
            HttpResult httpresult = HttpHelper.GetHtml(new_item);

            // Any response without this success text, including an empty one, is reported as Often
            // and nothing is added to items.
            if (httpresult.Html.IndexOf("调用成功") == -1)
            {
                path = "Error - not found 调用成功 at ReadLiveItemsData\r\n" + httpresult.Html + "\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path);
                return TBHR_Items.Often;
            }
            Thread.Sleep(10);
            string json = DotnetSpider.StringClassEx.FormatJson(httpresult.Html);

            SellerGoods gs_data = null;
            try
            {
                // A parse exception maps to FormatChange. Json.NET returns null for an empty
                // string, so empty formatted text falls to the SellerGoodsNull check below
                // instead.
                gs_data = JsonConvert.DeserializeObject<SellerGoods>(json);
            }
            catch (Exception ex)
            {
                path = "Catch - DeserializeObject SellerGoods at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path, ex);
                return TBHR_Items.FormatChange;
            }

            if (gs_data == null)
            {
                path = "Error - SellerGoods is null at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path);
                return TBHR_Items.SellerGoodsNull;
            }
            if (gs_data.data == null)
            {
                path = "Error - GoodsData is null at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path);
                return TBHR_Items.GoodsDataNull;
            }
            if (gs_data.data.itemList == null)
            {
                path = "Error - ListGoodsList is null at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(path);
                return TBHR_Items.ListGoodsListNull;
            }
                
            // This list supplies every product that is added. The second request below only
            // contributes rights text.
            List<GoodsList2200> gsl = gs_data.data.itemList;

            // Counter passed to EventDownLoadItems. It is incremented only when a group with goods
            // is processed.
            int i = 0;
            V3ItemsInfo v3_items_info = null;
            // Maps itemId to customizedItemRights, taken from the second (3.0) response.
            Dictionary<string, string> rights = new Dictionary<string, string>();

            {
                // Any exception in this block, such as a null data object or a null goodsList, is
                // swallowed. rights keeps whatever was gathered up to that point, and processing
                // continues with the products from the first response.
                try
                {
                    // Same request data as before, but signed again with a fresh timestamp and
                    // token and sent to the 3.0 version of the endpoint.
                    data = "%7B%22liveId%22%3A%22" + live.id + "%22%2C%22creatorId%22%3A" + live.accountID + "%2C%22n%22%3A300%2C%22groupNum%22%3A0%7D";
                    timestamp = HttpHelper.Get13longtime;
                    m_h5_tk = CookieManager.Instance.Get_m_h5_tk();
                    if (m_h5_tk == null)
                    {
                        path = "Error - Get_m_h5_tk is null at ReadLiveItemsData\r\n" + CusStackTrace.GetStackTraceModelName();
                        Loger.Instance.Error(path);
                        // Unlike failures later in this block, a missing token here still ends the
                        // whole call. Nothing has been added to items yet at this point.
                        return TBHR_Items.m_h5_tk_null;
                    }
                    new_item = new HttpItem()
                    {
                        Method = "get",
                        Cookie = HttpHelper.CookieCollectionToStrCookie(),
                    };
                    sign_text = m_h5_tk + "&" + timestamp + "&" + app_key + "&" + HttpUtility.UrlDecode(data, Encoding.GetEncoding("UTF-8"));
                    sign = BELSAVEL.Safe.MD5.GetMD5Hash(sign_text);
                    new_item.URL = "https://h5api.m.taobao.com/h5/mtop.mediaplatform.video.livedetail.itemlist.withpagination/3.0/?jsv=2.5.0&appKey=" + app_key + "&t=" + timestamp + "&sign=" + sign
                        + "&api=mtop.mediaplatform.video.livedetail.itemlist.withpagination&v=3.0&type=jsonp&dataType=jsonp&callback=mtopjsonp1&data=" + data;
                    new_item.Referer = "https://liveplatform.taobao.com/live/live%20detail.htm";
                    httpresult = HttpHelper.GetHtml(new_item);

                    // A response without the success text is ignored silently. rights then stays
                    // empty and every product ends up with right = "".
                    if (httpresult.Html.IndexOf("调用成功") != -1)
                    {
                        json = DotnetSpider.StringClassEx.FormatJson(httpresult.Html);
                        if (!string.IsNullOrEmpty(json))
                        {
                            v3_items_info = JsonConvert.DeserializeObject<V3ItemsInfo>(json);
                            if (v3_items_info != null)
                            {
                                List<CitemList> ci = v3_items_info.data.itemList;
                                if (ci != null)
                                {
                                    foreach (CitemList c in ci)
                                    {
                                        // Only the first goods entry of each group is read,
                                        // matching the main loop below, which also copies from
                                        // goodsList[0].
                                        if (c.goodsList.Count > 0)
                                        {
                                            string item_id = c.goodsList[0].itemId;
                                            string right = c.goodsList[0].extendVal.customizedItemRights;
                                            if (!string.IsNullOrEmpty(right))
                                            {
                                                try
                                                {
                                                    // A repeated itemId makes Add throw, and the empty
                                                    // catch swallows it. The first value seen for an id
                                                    // is kept.
                                                    rights.Add(item_id, right);
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
            }

            // Groups with a null or empty goodsList are skipped entirely. They raise no event and
            // are not added to items.
            foreach (GoodsList2200 item in gsl)
            {
                if (item.goodsList != null && item.goodsList.Count > 0)
                {
                    // Each group's first goods entry supplies all the copied fields. Any further
                    // entries in the group are not used.
                    Goods gs = item.goodsList[0];

                    // Example: groups with 2 goods, 0 goods and 1 goods raise the event with 0 and
                    // then 1.
                    EventDownLoadItems?.Invoke(i++);
                    Thread.Sleep(10);

                    // item is the same object as the list element, so these assignments change
                    // gs_data's list in place.
                    item.createTime = gs.createTime;
                    item.duplicate = gs.duplicate;
                    item.extendVal = gs.extendVal;
                    item.favored = gs.favored;
                    item.groupNum = gs.groupNum;
                    item.hasDiscount = gs.hasDiscount;
                    item.itemH5TaokeUrl = gs.itemH5TaokeUrl;
                    item.itemId = gs.itemId;
                    item.itemName = gs.itemName;
                    item.itemPic = gs.itemPic;
                    item.itemPrice = gs.itemPrice;
                    item.itemUrl = gs.itemUrl;
                    // Reset first so a product with no entry in rights ends up with "" rather
                    // than a stale value.
                    item.right = "";
                    // A linear scan that gives the same result as a key lookup, since keys in
                    // rights are unique.
                    foreach (KeyValuePair<string, string> pair in rights)
                    {
                        if (item.itemId == pair.Key)
                        {
                            item.right = pair.Value;
                            break;
                        }
                    }

                    if (!Directory.Exists("Pic\\"))
                    {
                        Directory.CreateDirectory("Pic\\");
                    }

                    // Example: item 123 with itemPic ".../foo.jpg" is cached as
                    // "Pic\eltenia_123_foo.jpg" and downloaded from "....foo.jpg_80x80".
                    path = item.itemPic;
                    // When there is no '/' (s is -1) or the only '/' is at index 0, the whole
                    // itemPic string is kept as the file-name part.
                    int s = path.LastIndexOf('/');
                    if (s > 0)
                    {
                        path = path.Substring(s + 1);
                    }
                    path = "Pic\\eltenia_" + item.itemId + "_" + path;
                    try
                    {
                        // A file already on disk is reused without a download. A damaged cached
                        // file therefore keeps failing in FromFile, and the fallback below is used
                        // each time.
                        if (!File.Exists(path))
                        {
                            HttpDown.DownLoadFileToLocalFile(item.itemPic + "_80x80", path);
                        }
                        // Image.FromFile keeps the file open for as long as the Image lives, so
                        // the cached file cannot be replaced while item.Pic holds it.
                        item.Pic = Image.FromFile(path);
                        if (item.Pic == null)
                        {
                            throw new Exception("");
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Instance.Error("无法载入图片: " + path, ex);

                        // The fallback loads the thumbnail straight from the network and writes
                        // nothing to Pic\, so the next call tries the file route again.
                        item.Pic = HttpDown.DownloadImageToStream(item.itemPic + "_80x80");
                    }

                    if (!Directory.Exists("Data\\"))
                    {
                        Directory.CreateDirectory("Data\\");
                    }
                    // The file is created empty when missing, so the INI reads below return their
                    // "" defaults instead of failing.
                    path = "Data\\config.ini";
                    if (!File.Exists(path))
                        File.Create(path).Close();

                    // Settings are keyed by item id, with one INI section per product. gs.itemId
                    // equals item.itemId after the copy above.
                    item.CouponType = Ini.INIGetStringValue(path, gs.itemId, "券类型", "");
                    item.CouponPrice = Ini.INIGetStringValue(path, gs.itemId, "券额", "");
                    item.CouponInfo = Ini.INIGetStringValue(path, gs.itemId, "券信息", "");
                    // The stored text encodes line breaks as '-' and '_'. Example: "a-_b" becomes
                    // "a\r\nb", which the split below turns into the lines "a" and "b".
                    item.CouponInfo = item.CouponInfo.Replace('-', '\r').Replace('_', '\n');
                    item.CouponInfoLink = Ini.INIGetStringValue(path, gs.itemId, "地址", "");
                    item.notice = Ini.INIGetStringValue(path, gs.itemId, "公告", "");

                    // The IDs are set only when validation succeeds. Otherwise CouponSellerID and
                    // CouponID stay as deserialized, and they are reported that way below.
                    if (PushCoupons.ValidateCoupon(item.CouponInfoLink, out string result_couponid, out string result_sellerid))
                    {
                        item.CouponSellerID = result_sellerid;
                        item.CouponID = result_couponid;
                    }
                    // The product is added before the expiry check. Because it is the same object,
                    // a later change to CouponInfo still shows in items.
                    items.Add(item);
                    string time_star = "";
                    string time_end = "";
                    string used = "";
                    string[] lines = item.CouponInfo.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    try
                    {
                        foreach (string line in lines)
                        {
                            // Substring(ii + 4) skips the four-character label including its
                            // space. "使用条件: " below is six characters, hence + 6.
                            int ii = line.IndexOf("开始: ");
                            if (ii != -1)
                            {
                                time_star = line.Substring(ii + 4).Trim();
                            }
                            ii = line.IndexOf("结束: ");
                            if (ii != -1)
                            {
                                time_end = line.Substring(ii + 4).Trim();
                                // start is parsed but only end is compared. If the start text does
                                // not parse, the exception jumps to the catch, the remaining lines
                                // are not scanned, and used or time_end may stay "".
                                DateTime start = Convert.ToDateTime(time_star);
                                DateTime end = Convert.ToDateTime(time_end);
                                // Compared against local time. An expired coupon replaces
                                // CouponInfo with the marker text, which the next block tests for.
                                if (end.Ticks < DateTime.Now.Ticks)
                                {
                                    item.CouponInfo = "错误: 券到期";
                                }
                            }
                            ii = line.IndexOf("使用条件: ");
                            if (ii != -1)
                            {
                                used = line.Substring(ii + 6).Trim();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Instance.Error("时间转换错误", ex);
                    }
                    try
                    {
                        // An expired coupon sends two reports that carry no coupon fields. Any
                        // other case sends one report with the coupon data, where time_end and
                        // used are "" if their lines were absent.
                        if (item.CouponInfo == "错误: 券到期")
                        {
                            BELSAVEL.ElteniaLink.SendAllCoupons report = new ElteniaLink.SendAllCoupons();
                            // CurrUser is not null-checked here. A failure in building or handing
                            // off a report is only logged and does not stop the loop.
                            report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                            report.num_iid = item.itemId;
                            report.gonggao = item.notice;
                            report.func_Name = "ListAllCoupons";
                            Emergency.AddData(report);
                            Emergency.AddData(new BELSAVEL.ElteniaLink.SendPushItemsInfo()
                            {
                                liveId = live.id + "",
                                num_iid = report.num_iid,
                                gonggao = item.notice,
                                zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                                func_Name = "SendSaveAllItems"
                            });
                        }
                        else
                        {
                            Emergency.AddData(new BELSAVEL.ElteniaLink.SendAllCoupons()
                            {
                                zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                                num_iid = item.itemId,
                                coupons_id = item.CouponID,
                                seller_id = item.CouponSellerID,
                                coupons_price = item.CouponPrice ?? "",
                                coupons_time = time_end,
                                coupons_url = item.CouponInfoLink,
                                gonggao = item.notice,
                                coupons_tj = used,
                                func_Name = "ListAllCoupons"
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Instance.Error("发送券信息错误", ex);
                    }
                }
            }


            // Reached even when the second request, a picture load, date parsing or report
            // hand-off failed, because each of those is caught inside the loop.
            return TBHR_Items.Normal;
        }
    }
    /// <summary>
    /// Json.NET binds by property name, so renaming any property of these response classes changes
    /// which JSON field it receives.
    /// </summary>
    public class JsonLiveList
    {
        public JsonLiveListHeaders headers { get; set; }
        
        public int httpStatusCode { get; set; }

        public JsonLiveListModel model { get; set; }
        
        public string msgCode { get; set; }
        
        public string msgInfo { get; set; }
        
        /// <summary>
        /// Held as text, and GetJsonLiveList accepts the list only when it equals "true" exactly.
        /// </summary>
        public string success { get; set; }
    }
    public class JsonLiveListExtendsMap
    {
        public int totalPV { get; set; }
    }
    /// <summary>
    /// DisplayName and Browsable are read by components that use TypeDescriptor, such as a
    /// PropertyGrid. The seven visible properties get Chinese captions, and the rest are hidden.
    /// </summary>
    public class JsonLiveListData
    {
        [DisplayName("直播序号")]
        [Browsable(true)]
        public ulong liveColumnId { get; set; }

        [DisplayName("直播名称")]
        [Browsable(true)]
        public string title { get; set; }

        [DisplayName("直播状态")]
        [Browsable(true)]
        public int roomStatus { get; set; }

        [DisplayName("视频状态")]
        [Browsable(true)]
        public int videoStatus { get; set; }

        [DisplayName("开始时间")]
        [Browsable(true)]
        public long startTime { get; set; }

        [DisplayName("结束时间")]
        [Browsable(true)]
        public long endTime { get; set; }

        [DisplayName("直播时长")]
        [Browsable(true)]
        public long timeLength { get; set; }
        

        /// <summary>
        /// Sent as creatorId in the request data built by ReadLiveItemsData.
        /// </summary>
        [Browsable(false)]
        public long accountID { get; set; }
        [Browsable(false)]
        public long lcpsId { get; set; }
        [Browsable(false)]
        public string location { get; set; }
        [Browsable(false)]
        public string reason { get; set; }
        [Browsable(false)]
        public string bizCode { get; set; }
        [Browsable(false)]
        public int type { get; set; }
        [Browsable(false)]
        public bool landscape { get; set; }
        [Browsable(false)]
        public int liveChannelId { get; set; }
        /// <summary>
        /// Sent as liveId in ReadLiveItemsData and copied into the SendPushItemsInfo report.
        /// </summary>
        [Browsable(false)]
        public ulong id { get; set; }
        [Browsable(false)]
        public bool free { get; set; }
        [Browsable(false)]
        public string coverImg { get; set; }
        [Browsable(false)]
        public string videoId { get; set; }
        [Browsable(false)]
        public int publishSource { get; set; }
        [Browsable(false)]
        public string share2Tmall { get; set; }
        [Browsable(false)]
        public bool replayClipped { get; set; }
        [Browsable(false)]
        public bool hasDataPermission { get; set; }
        [Browsable(false)]
        public string replayUrl { get; set; }
        [Browsable(false)]
        public string topic { get; set; }
        [Browsable(false)]
        public string tags { get; set; }
        [Browsable(false)]
        public string nativeFeedDetailUrl { get; set; }
        [Browsable(false)]
        public int status { get; set; }
        [Browsable(false)]
        public string channelId { get; set; }
        [Browsable(false)]
        public int gameId { get; set; }
        [Browsable(false)]
        public int approval { get; set; }
        [Browsable(false)]
        public long appointmentTime { get; set; }
        [Browsable(false)]
        public int roomType { get; set; }
        [Browsable(false)]
        public JsonLiveListExtendsMap extendsMap { get; set; }
        [Browsable(false)]
        public bool useLcps { get; set; }
        [Browsable(false)]
        public string roomStatusIcon { get; set; }
    }
    public class JsonLiveListHeaders
    {

    }
    public class JsonLiveListModel
    {
        public bool enableLiveSegmentEdit { get; set; }

        /// <summary>
        /// The initializer only applies when the field is absent. An explicit JSON null still sets
        /// it to null, which is why GetJsonLiveList checks it.
        /// </summary>
        public List<JsonLiveListData> data { get; set; } = new List<JsonLiveListData>();

        public bool hasDataPermission { get; set; }

    }
    public class LiveRoomsInit
    {
        public string uid { get; set; }

        /// <summary>
        /// Not read by the request below, which takes its page size from CurrUser.LiveListPageSize.
        /// </summary>
        public int pagesize { get; set; } = 5;
    }
    public static class LiveRooms
    {
        /// <summary>
        /// Returns the parsed list on success and null on every failure. source_json receives the
        /// raw HTML only on success and stays "" otherwise. Several failures also show a modal
        /// MessageBox, so callers must be able to tolerate a blocking dialog.
        /// </summary>
        public static JsonLiveList GetJsonLiveList(out string source_json)
        {
            source_json = "";
            string msg = "";

            SoftUser su = CookieManager.Instance.CurrUser;
            if (su == null)
            {
                Loger.Instance.Error("Error - CurrUser is null at GetJsonLiveList\r\nstack-" + CusStackTrace.GetStackTraceModelName());
                return null;
            }
            if (string.IsNullOrEmpty(su.LiveUserUid))
            {
                Loger.Instance.Error("Error - LiveUserUid is null or empty at GetJsonLiveList\r\nstack-" + CusStackTrace.GetStackTraceModelName());
                return null;
            }
            // Only the first page is requested. Rooms beyond LiveListPageSize are not returned.
            HttpResult httpresult = HttpHelper.GetHtml(new HttpItem()
            {
                Method = "get",
                Referer = "https://liveplatform.taobao.com/live/liveList.htm",
                URL = "https://liveplatform.taobao.com/live/action.do?currentPage=1&pagesize=" + su.LiveListPageSize + "&api=get_live_list",
                Cookie = HttpHelper.CookieCollectionToStrCookie(),
            });
            if (string.IsNullOrEmpty(httpresult.Html))
            {
                msg = "Error - user " + su.LiveUserUid+ " get html is null or empty at GetJsonLiveList\r\n" +
                    "last get url-" + httpresult.ResponseUri + "\r\ncode-" + httpresult.StatusCodeNum +
                    "\r\nstack-" + CusStackTrace.GetStackTraceModelName();

                Loger.Instance.Error(msg);
                return null;
            }
            // Three cases follow. Without "success" and without "msgInfo", the method logs and
            // returns with no dialog. With both, the response is parsed. With exactly one of them,
            // for example "success" without "msgInfo", the else branch logs and shows a dialog.
            if (httpresult.Html.IndexOf("success") == -1 && httpresult.Html.IndexOf("msgInfo") == -1)
            {
                msg = "Error - user " + su.LiveUserUid + " not found success and msginfo.\r\nhtml-" + httpresult.Html + "\r\n" +
                    "stack-" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(msg);
                return null;
            }
            if (httpresult.Html.IndexOf("success") != -1 && httpresult.Html.IndexOf("msgInfo") != -1)
            {
                string json = DotnetSpider.StringClassEx.FormatJson(httpresult.Html);
                try
                {
                    // A body that deserializes to null makes the next line throw, which is handled
                    // by the catch below.
                    JsonLiveList raw_json_list = JsonConvert.DeserializeObject<JsonLiveList>(json);
                    if (raw_json_list.success != "true")
                    {
                        msg = "Error - user " + su.LiveUserUid + " get JsonLiveList error.\r\njson-" + json + "\r\nstack-"+ CusStackTrace.GetStackTraceModelName();
                        Loger.Instance.Error(msg);
                        // Each failed check shows its own numbered caption (1, 2 or 3) together
                        // with the server's msgInfo, which tells them apart for the user.
                        MessageBox.Show("直播间列表获取失败1\r\n错误原因如下:\r\n" + raw_json_list.msgInfo, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    if (raw_json_list.model == null)
                    {
                        msg = "Error - user " + su.LiveUserUid + " get JsonLiveList error.\r\njson-" + json + "\r\nstack-" + CusStackTrace.GetStackTraceModelName();
                        Loger.Instance.Error(msg);
                        MessageBox.Show("直播间列表获取失败2\r\n错误原因如下:\r\n" + raw_json_list.msgInfo, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    if (raw_json_list.model.data == null)
                    {
                        msg = "Error - user " + su.LiveUserUid + " get JsonLiveList error.\r\njson-" + json + "\r\nstack-" + CusStackTrace.GetStackTraceModelName();
                        Loger.Instance.Error(msg);
                        MessageBox.Show("直播间列表获取失败3\r\n错误原因如下:\r\n" + raw_json_list.msgInfo, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    // The caller gets raw_json_list and the unformatted HTML.
                    source_json = httpresult.Html;
                    return raw_json_list;
                }
                catch (Exception ex)
                {
                    msg = "Catch - user " + su.LiveUserUid + " deserialize JsonLiveList error.\r\njson-"+ json+"\r\nstack-" + CusStackTrace.GetStackTraceModelName();
                    Loger.Instance.Error(msg, ex);
                    // After the dialog, control falls through to the final return null.
                    MessageBox.Show("直播间列表获取失败, 详细原因已记录到日志.\r\n点确认按钮将联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                msg = "Error - user " + su.LiveUserUid + " get JsonLiveList error.\r\nhtml-" + httpresult.Html + "\r\n" +
                    "stack-" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(msg);
                MessageBox.Show("直播间列表获取失败, 详细原因已记录到日志.\r\n点确认按钮将联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }
    }

    /// <summary>
    /// One coupon entry. Every value is kept as a string, so numbers and times are not converted
    /// here.
    /// </summary>
    public class NetCouponMoudle
    {
        public string activityId { get; set; }

        public string couponId { get; set; }

        public string couponType { get; set; }

        public string currencyUnit { get; set; }

        public string defaultValidityCopywriter { get; set; }

        public string description { get; set; }

        public string discount { get; set; }

        public string endTime { get; set; }

        public string intervalDays { get; set; }

        public string intervalHours { get; set; }

        public string poiShop { get; set; }

        public string sellerId { get; set; }

        public string shopNick { get; set; }

        public string startFee { get; set; }

        public string startTime { get; set; }

        public string status { get; set; }

        public string transfer { get; set; }

        public string useIntervalMode { get; set; }
    }
    /// <summary>
    /// Page wrapper for coupon entries: module holds the entries, while haveNextPage and totalCount
    /// stay as strings.
    /// </summary>
    public class NetCouponInfo
    {
        public string error { get; set; }

        public string haveNextPage { get; set; }

        public List<NetCouponMoudle> module { get; set; }

        public string needInterrupt { get; set; }

        public string totalCount { get; set; }
    }
    /// <summary>
    /// Top-level coupon response. ret and v are bound as they appear in the JSON.
    /// </summary>
    public class NetCoupon
    {
        public string api { get; set; }

        public NetCouponInfo data { get; set; }

        public List<string> ret { get; set; }

        public string v { get; set; }
    }
    /// <summary>
    /// Result with a success flag and message. The payload is nested as content, then material,
    /// then data.
    /// </summary>
    public class NetCouponResult
    {
        public NetCouponResultContent content { get; set; }

        public string message { get; set; }

        public bool isSuccess { get; set; }
    }
    public class NetCouponResultData
    {
        public string amount { get; set; }

        public string name { get; set; }

        public long supplierId { get; set; }

        /// <summary>
        /// The name is kept as it stands because it must match the JSON key.
        /// </summary>
        public long threashold { get; set; }

        public string type { get; set; }

        public string uuid { get; set; }
    }
    public class NetCouponResultMaterial
    {
        public string bizId { get; set; }
        public long bizType { get; set; }
        public string componentName { get; set; }
        public long componentOwnerId { get; set; }
        public NetCouponResultData data { get; set; }
        public string gmtCreate { get; set; }
        public string gmtModified { get; set; }
        public long id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// The name is kept as it stands because it must match the JSON key.
        /// </summary>
        public string sorce { get; set; }
        public long status { get; set; }
        public string title { get; set; }
        public long userId { get; set; }
        public string userName { get; set; }
    }
    public class NetCouponResultContent
    {
        public string materialName { get; set; }

        public NetCouponResultMaterial material { get; set; }
    }
    /// <summary>
    /// Final result shape. Unlike JsonLiveList, its success is a bool and httpStatusCode is a long.
    /// </summary>
    public class NetCouponResultEnd
    {
        public long httpStatusCode { get; set; }

        public NetCouponResultEndModel model { get; set; }
        public string msgCode { get; set; }

        public string msgInfo { get; set; }

        public bool success { get; set; }
    }
    public class NetCouponResultEndModel
    {
        public string detailUrl { get; set; }

        public string publishTime { get; set; }

        public string title { get; set; }
    }
}
