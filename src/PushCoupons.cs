/*
 * Checks a shop coupon link attached to a goods entry and pushes that coupon into a live
 * broadcast. CheckAndGetCoupon is the entry point. ValidateCoupon pulls the activity and seller
 * ids from the link, and CheckCoupon asks the mtop coupon service for the coupon's details. When
 * that query returns nothing, an HTML result page for the same coupon is scraped instead. Each
 * rejection and each success fills the entry's coupon fields and hands two reports to
 * Emergency.AddData. PushCoupon is separate: it creates a coupon material with one request and
 * publishes it as a live feed with a second, both built from the shared cookie collection.
 */
using DotnetSpider.Core.HttpHelpers;
using BELSAVEL.Safe;
using BELSAVEL.ElteniaLink;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using System.Web;
using ELTENIA;
using ELTENIA.tb_server;

namespace BELSAVEL
{
    #region 推送优惠券
    public static class PushCoupons
    {
        /// <summary>
        /// Searches link for activity_id= and seller_id=, allowing zero or more underscores and
        /// either i or I, so activityId=abc123&amp;x=1 yields abc123. A value stops at the first
        /// character that is not a letter or digit. Returns true only when both ids are found, and
        /// any id not found stays null. An exception, such as a null link reaching Regex.Match, is
        /// logged and reported as false.
        /// </summary>
        public static bool ValidateCoupon(string link, out string activity_id, out string seller_id)
        {
            activity_id = null;
            seller_id = null;

            try
            {
                // Index 0 fills activity_id and index 1 fills seller_id, so the order of the two
                // patterns matters.
                string[] patterns = new string[]{
                    "(?:activity_*[i|I]d=)([A-Za-z0-9]+)",
                    "(?:seller_*[i|I]d=)([A-Za-z0-9]+)"
                };

                for (var i = 0; i < patterns.Length; i++)
                {
                    var match = Regex.Match(link, patterns[i]);
                    if (match.Success && match.Groups.Count > 1)
                    {
                        if (i == 0)
                        {
                            activity_id = match.Groups[1].Value;
                        }
                        else
                        {
                            seller_id = match.Groups[1].Value;
                        }
                    }
                }

                if (activity_id == null || seller_id == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("优惠券验证失败", ex);
                return false;
            }
        }

        /// <summary>
        /// Queries the mtop shop-bonus service for one coupon and returns the parsed NetCoupon, or
        /// null with a reason in msgs. Null comes back when m_h5_tk is missing, when the request
        /// yields no result, when the reply lacks the success marker (msgs then holds the raw
        /// reply) or when deserializing fails.
        /// </summary>
        private static NetCoupon CheckCoupon(string activity_id, string seller_id, out string msgs)
        {
            msgs = "";
            HttpResult httpResult = null;

            // The same t value goes into both the sign and the URL, so it is read once and reused.
            var t = HttpHelper.Get13longtime;
            // The sign cannot be built without m_h5_tk, so nothing is sent when it is null.
            var m_h5_tk = CookieManager.Instance.Get_m_h5_tk();
            if (m_h5_tk == null)
            {
                var msg = "Error - check coupon info\r\n" +
                                 " get m_h5_tk error\r\n" +
                                             "stack - " + CusStackTrace.GetStackTraceModelName();

                Loger.Instance.Error(msg, null);
                msgs = "m_h5_tk is null";
                return null;
            }
            var httpItem = new HttpItem();

            // data is already URL-encoded. activity_id and seller_id are inserted without further
            // encoding; ids from ValidateCoupon contain only letters and digits.
            string data = "%7B%22uuid%22%3A%22" + activity_id +
                "%22%2C%22sellerId%22%3A%22" + seller_id +
                "%22%2C%22queryShop%22%3Atrue%2C%22originalSellerId%22%3A%22%22%2C%22marketPlace%22%3A%22%22%7D";

            // The sign is the MD5 of m_h5_tk, t, the appKey 12574478 and data, joined with &. The
            // hashed data is the decoded form while the URL carries the encoded form, and the
            // appKey here matches the appKey parameter in the URL.
            string sign = MD5.GetMD5Hash(m_h5_tk + "&" + t + "&12574478&" + HttpUtility.UrlDecode(data, System.Text.Encoding.GetEncoding("UTF-8")));

            httpItem.Referer = "https://market.m.taobao.com/apps/aliyx/coupon/detail.html?wh_weex=true&activity_id=" + activity_id + "&seller_id =" + seller_id;
            httpItem.URL = "http://acs.m.taobao.com/h5/mtop.taobao.couponmtopreadservice.findshopbonusactivitys/3.0/?jsv=2.3.22&appKey=12574478&t=" + t + "&sign=" + sign + "&api=mtop.taobao.couponMtopReadService.findShopBonusActivitys&v=3.0&AntiCreep=true&AntiFlood=true&ecode=1&H5Request=true&type=jsonp&dataType=jsonp&callback=mtopjsonp2&data=" + data;
            // The cookie header is rebuilt from the shared cookie collection at call time.
            httpItem.Cookie = HttpHelper.CookieCollectionToStrCookie();

            httpResult = HttpHelper.GetHtml(httpItem);
            if (httpResult == null)
            {
                var msg = "Error - check coupon info\r\n" +
                                              " return null\r\n" +
                                              "stack - " + CusStackTrace.GetStackTraceModelName();

                Loger.Instance.Error(msg, null);
                msgs = "1-httpresult is null";
                return null;
            }
            // Any reply without the success text is treated as a failure, and the whole reply is
            // passed back in msgs.
            if (httpResult.Html.IndexOf("调用成功") == -1)
            {
                var msg = "Error - check coupon info\r\n" +
                                 " not found 调用成功\r\n" +
                                 "source - " + httpResult.Html + "\r\n" +
                                 "stack - " + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(msg, null);
                msgs = httpResult.Html;
                return null;
            }

            var json = httpResult.Html;
            // The URL asks for a jsonp reply, and the text goes through FormatJson before it is
            // deserialized.
            json = DotnetSpider.StringClassEx.FormatJson(json);

            try
            {
                NetCoupon nc = JsonConvert.DeserializeObject<NetCoupon>(json);

                return nc;
            }
            catch (Exception ex)
            {
                var msg = "Catch - check coupon info\r\n" +
                                  "source - " + httpResult.Html +
                                  "stack-" + CusStackTrace.GetStackTraceModelName();
                Loger.Instance.Error(msg, ex);
                msgs = "catch";
                return null;
            }
        }

        /// <summary>
        /// Publishes a coupon into live LiveId in two steps. addMaterial creates a coupon material,
        /// and publish_content_feed posts a draft that names that material. Returns null on
        /// success; otherwise it returns a message meant for the user.
        /// </summary>
        public static string PushCoupon(ulong LiveId, string activity_id, string seller_id)
        {
            var httpItem = new HttpItem();
            httpItem.URL = "https://duomeiti.taobao.com/ajax/video/material/addMaterial.do";


            httpItem.Method = "post";
            httpItem.Cookie = HttpHelper.CookieCollectionToStrCookie();

            httpItem.Referer = "https://duomeiti.taobao.com/ajax/video/material/addMaterial.do";
            httpItem.ContentType = "application/x-www-form-urlencoded";
            httpItem.PostDataType = PostDataType.String;

            // The same _tb_token_ cookie value goes into both form bodies.
            string _tb_token_ = HttpHelper.GetCookieValueFromKey("_tb_token_");
            // activity_id is quoted inside the encoded JSON, but seller_id is placed as a bare
            // number, so seller_id must be numeric text for the body to be valid JSON. The coupon
            // name and title are URL-encoded before they are inserted.
            httpItem.Postdata = "_tb_token_=" + _tb_token_ + "&data=%7B%22bizType%22%3A2%2C%22data%22%3A%7B%22uuid%22%3A%22" + activity_id + "%22%2C%22supplierId%22%3A" + seller_id + "%2C%22name%22%3A%22" + HttpUtility.UrlEncode("专属优惠券") + "%22%2C%22threshold%22%3A1%2C%22amount%22%3A%221%22%2C%22type%22%3A%22shopCoupon%22%7D%2C%22title%22%3A%22" + HttpUtility.UrlEncode("专属优惠券") + "%22%7D&bizCode=";

            HttpResult httpResult = HttpHelper.GetHtml(httpItem);
            // A redirect whose URL contains login is taken as an ended session, and the method
            // returns before any parsing.
            if (httpResult.RedirectUrl.IndexOf("login") >= 0)
            {
                return "帐号已离线, 请关闭软件重新登录";
            }
            try
            {
                // When isSuccess is false the push stops with the service's message. Otherwise
                // content.materialName from this reply feeds the second request.
                NetCouponResult nc = JsonConvert.DeserializeObject<NetCouponResult>(httpResult.Html);

                if (nc.isSuccess == false)
                {
                    return "推券失败, " + nc.message;
                }

                // The draft value is URL-encoded JSON that is encoded a second time (%25...)
                // inside the form body. The materialName returned by the first call ties this feed
                // to the material it created. Method and content type carry over from the first
                // request because httpItem is reused.
                httpItem.Postdata = "_input_charset=utf-8&_tb_token_=" + _tb_token_ + "&draft=%257B%2522parentId%2522%253A%2522" + LiveId + "%2522%252C%2522feedId%2522%253A%2522%2522%252C%2522interactiveName%2522%253A%2522" + nc.content.materialName + "%2522%252C%2522feedType%2522%253A%2522702%2522%252C%2522name%2522%253A%2522%25E4%25BC%2598%25E6%2583%25A0%25E5%258A%25B5%2522%252C%2522materialName%2522%253A%2522" + nc.content.materialName + "%2522%257D";
                httpItem.Cookie = HttpHelper.CookieCollectionToStrCookie();
                httpItem.Referer = "https://liveplatform.taobao.com/live/action.do?api=publish_content_feed";
                httpItem.URL = "https://liveplatform.taobao.com/live/action.do?api=publish_content_feed";

                httpResult = HttpHelper.GetHtml(httpItem);
                // The publish reply has a different shape from the first, so it is read as
                // NetCouponResultEnd, which carries success and msgInfo.
                NetCouponResultEnd ncr2 = JsonConvert.DeserializeObject<NetCouponResultEnd>(httpResult.Html);

                if (ncr2.success == false)
                {
                    return "推券失败, : " + ncr2.msgInfo;
                }

                // null means both steps succeeded.
                return null;
            }
            catch (Exception ex)
            {
                // A parse failure or a missing field in either reply lands here, and the most
                // recent reply text is logged.
                Loger.Instance.Error("推券失败\r\n" + httpResult.Html, ex);
                return "推券失败";
            }
        }

        /// <summary>
        /// Fills coupon details on gl for live currliveid and returns true only when a usable
        /// coupon was found and reported. The checks run in order: empty link, link format, then
        /// the mtop query, with the scraped page used when the query gives null. Each rejection
        /// sets gl.CouponInfo and sends a minimal SendAllCoupons plus SendPushItemsInfo pair
        /// carrying only ids and the notice. A success sends gl.BAC and a full SendPushItemsInfo.
        /// </summary>
        public static bool CheckAndGetCoupon(GoodsList2200 gl, ulong currliveid)
        {
            // With no link, CouponInfo is cleared rather than set to an error, but the item is
            // still reported without coupon fields.
            if (string.IsNullOrEmpty(gl.CouponInfoLink))
            {
                gl.CouponInfo = "";

                var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                report.num_iid = gl.itemId;
                report.gonggao = gl.notice;
                report.func_Name = "ListAllCoupons";
                Emergency.AddData(report);
                Emergency.AddData(new SendPushItemsInfo
                {
                    liveId = currliveid.ToString(),
                    num_iid = report.num_iid,
                    gonggao = gl.notice,
                    zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                    func_Name = "SendSaveAllItems"
                });
                return false;
            }

            if (!ValidateCoupon(gl.CouponInfoLink, out string activity_id, out string seller_id))
            {
                gl.CouponInfo = "错误: 券链接不正确";

                var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                report.num_iid = gl.itemId;
                report.gonggao = gl.notice;
                report.func_Name = "ListAllCoupons";
                Emergency.AddData(report);

                Emergency.AddData(new SendPushItemsInfo
                {
                    liveId = currliveid.ToString(),
                    num_iid = report.num_iid,
                    gonggao = gl.notice,
                    zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                    func_Name = "SendSaveAllItems"
                });
                return false;
            }
            // The ids are stored on gl before the query, so they stay set even when the coupon is
            // rejected later.
            gl.CouponID = activity_id;
            gl.CouponSellerID = seller_id;
            var nc = CheckCoupon(activity_id, seller_id, out string msgs);
            if (nc == null)
            {
                try
                {
                    // This fallback runs when the mtop query gave no result. It reads the
                    // apply-result page for the same seller and activity as HTML.
                    string common_url = "https://taoquan.taobao.com/coupon/unify_apply_result.htm?seller_id=" + seller_id + "&activity_id=" + activity_id + "&success=true&rc=&apply_source=daily&store_suffix=&accurate_time=false&currency=%D4%AA&is_global_seller=false";
                    var html = HttpHelper.GetHtml(new HttpItem { URL = common_url }).Html;

                    // The use-time item holds a start and an end date separated by a hyphen. The
                    // greedy groups split at the last hyphen, which works because yyyy/MM/dd dates
                    // contain none.
                    Match m3 = Regex.Match(html, "<li>使用时间：<span>(.*)-(.*)</span></li>");
                    var sDtime = m3.Groups[1].Value;
                    var eDtime = m3.Groups[2].Value;
                    // Both dates must be in yyyy/MM/dd form. A failed match gives empty strings,
                    // ParseExact throws, and the catch below handles the entry.
                    DateTime dtstart = DateTime.ParseExact(sDtime, "yyyy/MM/dd", System.Globalization.CultureInfo.CurrentCulture);
                    DateTime dt = DateTime.ParseExact(eDtime, "yyyy/MM/dd", System.Globalization.CultureInfo.CurrentCulture);
                    // The page gives days only, so the coupon is expired once its end day is over.
                    if (DateTime.Now.Ticks >= dt.AddDays(1).Ticks)
                    {
                        gl.CouponInfo = "错误: 券到期";
                        var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                        report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                        report.num_iid = gl.itemId;
                        report.gonggao = gl.notice;
                        report.func_Name = "ListAllCoupons";
                        Emergency.AddData(report);
                        Emergency.AddData(new SendPushItemsInfo
                        {
                            liveId = currliveid.ToString(),
                            num_iid = report.num_iid,
                            gonggao = gl.notice,
                            zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                            func_Name = "SendSaveAllItems"
                        });
                        return false;
                    }

                    var type = Regex.Match(html, "<li>优惠劵类型：<span class=\"type\">(.*)</span></li>").Groups[1].Value;
                    var price = Regex.Match(html, "<li>优惠劵额：<span>(.*)元</span></li>").Groups[1].Value;
                    // The threshold is captured up to 元 and the unit is appended again, so
                    // condition always ends with 元.
                    var condition = Regex.Match(html, " <li>使用门槛：<span>(.*)元").Groups[1].Value + "元";

                    gl.CouponInfo = "";
                    // price must be numeric text, or Convert throws into the catch. The parsed
                    // number goes into the report, and the raw text goes into gl.CouponPrice.
                    double dPrice = Convert.ToDouble(price);
                    gl.CouponPrice = price;

                    gl.CouponType = type;
                    gl.CouponInfo += gl.CouponType + "\r\n";
                    gl.CouponInfo += "开始: " + sDtime + "\r\n";
                    gl.CouponInfo += "结束: " + eDtime + "\r\n";
                    gl.CouponInfo += "使用条件: " + condition;
                    gl.CouponNotice = gl.CouponType + "-" + condition;

                    // gl.BAC is filled in place and then reused as the source for the coupon
                    // fields of the SendPushItemsInfo below.
                    gl.BAC.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                    gl.BAC.num_iid = gl.itemId;
                    gl.BAC.coupons_id = gl.CouponID;
                    gl.BAC.seller_id = seller_id;
                    gl.BAC.coupons_price = dPrice.ToString();
                    gl.BAC.coupons_time = eDtime;
                    gl.BAC.coupons_url = gl.CouponInfoLink;
                    gl.BAC.gonggao = gl.notice;
                    gl.BAC.coupons_tj = condition;
                    gl.BAC.func_Name = "ListAllCoupons";
                    Emergency.AddData(gl.BAC);

                    // goodsIndex is "1" when gl.CouponCheck is set and "0" otherwise.
                    Emergency.AddData(new SendPushItemsInfo
                    {
                        liveId = currliveid.ToString(),
                        num_iid = gl.itemId,
                        picture = gl.itemH5TaokeUrl,
                        price = gl.itemPrice,
                        seller_id = gl.CouponSellerID,
                        coupons_id = gl.BAC.coupons_id,
                        coupons_price = gl.BAC.coupons_price,
                        coupons_time = gl.BAC.coupons_time,
                        coupons_tj = gl.BAC.coupons_tj,
                        coupons_url = gl.BAC.coupons_url,
                        gonggao = gl.notice,
                        shopName = gl.SellerUser,
                        zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                        title = gl.itemName,
                        goodsIndex = gl.CouponCheck ? "1" : "0",
                        NoticeType = gl.NoticeType.ToString(),
                        func_Name = "SendSaveAllItems"
                    });
                    return true;
                }
                catch (Exception ex)
                {
                    // When the scrape fails, CouponInfo is set to 已设置 and no report is sent.
                    Loger.Instance.Error("券信息页面读取失败", ex);
                    gl.CouponInfo = "已设置";
                    return false;
                }
            }
            else
            {
                try
                {
                    // Only the first module entry is used. A missing data or module, an empty list
                    // or a null first entry rejects the coupon.
                    if (nc.data == null || nc.data.module == null || nc.data.module.Count <= 0 || nc.data.module[0] == null)
                    {
                        gl.CouponInfo = "错误: 无效券1";

                        var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                        report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                        report.num_iid = gl.itemId;
                        report.gonggao = gl.notice;
                        report.func_Name = "ListAllCoupons";
                        Emergency.AddData(report);
                        Emergency.AddData(new SendPushItemsInfo
                        {
                            liveId = currliveid.ToString(),
                            num_iid = report.num_iid,
                            gonggao = gl.notice,
                            zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                            func_Name = "SendSaveAllItems"
                        });
                        return false;
                    }

                    NetCouponMoudle ncm = nc.data.module[0];

                    // A missing start or end time is treated the same as an expired coupon.
                    if (string.IsNullOrEmpty(ncm.startTime) || string.IsNullOrEmpty(ncm.endTime))
                    {
                        gl.CouponInfo = "错误: 券到期";

                        var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                        report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                        report.num_iid = gl.itemId;
                        report.gonggao = gl.notice;
                        report.func_Name = "ListAllCoupons";
                        Emergency.AddData(report);
                        Emergency.AddData(new SendPushItemsInfo
                        {
                            liveId = currliveid.ToString(),
                            num_iid = report.num_iid,
                            gonggao = gl.notice,
                            zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                            func_Name = "SendSaveAllItems"
                        });
                        return false;
                    }
                    // A status of "-1" rejects the coupon as invalid.
                    if (ncm.status == "-1")
                    {
                        gl.CouponInfo = "错误: 无效券2";

                        var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                        report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                        report.num_iid = gl.itemId;
                        report.gonggao = gl.notice;
                        report.func_Name = "ListAllCoupons";
                        Emergency.AddData(report);
                        Emergency.AddData(new SendPushItemsInfo
                        {
                            liveId = currliveid.ToString(),
                            num_iid = report.num_iid,
                            gonggao = gl.notice,
                            zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                            func_Name = "SendSaveAllItems"
                        });

                        return false;
                    }

                    DateTime dts = Convert.ToDateTime(ncm.startTime);
                    DateTime dte = Convert.ToDateTime(ncm.endTime);
                    // Unlike the scraped path, endTime is compared as parsed, with no extra day
                    // added.
                    if (DateTime.Now.Ticks - dte.Ticks > 0)
                    {
                        gl.CouponInfo = "错误: 券到期";

                        var report = new BELSAVEL.ElteniaLink.SendAllCoupons();
                        report.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                        report.num_iid = gl.itemId;
                        report.gonggao = gl.notice;
                        report.func_Name = "ListAllCoupons";
                        Emergency.AddData(report);
                        Emergency.AddData(new SendPushItemsInfo
                        {
                            liveId = currliveid.ToString(),
                            num_iid = report.num_iid,
                            gonggao = gl.notice,
                            zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                            func_Name = "SendSaveAllItems"
                        });
                        return false;
                    }

                    gl.CouponInfo = "";
                    // discount is divided by 100 in integer arithmetic, so "500" gives 5 and any
                    // remainder is dropped.
                    var cp = Convert.ToInt32(ncm.discount) / 100;
                    var ct = ncm.couponType;

                    string condition = "";

                    // couponType "0" is a shop coupon: startFee "1000" and discount "500" give 满
                    // 10 减 5. Type "1" leaves condition empty. Any other type leaves gl.CouponType
                    // as it was before.
                    if (ct == "0")
                    {
                        gl.CouponType = "店铺券";
                        gl.CouponEndPrice = Convert.ToDecimal(ncm.startFee) / 100;
                        condition = "满 " + gl.CouponEndPrice.ToString() + " 减 " + cp.ToString();
                    }
                    else if (ct == "1")
                    {
                        gl.CouponType = "单品券";
                    }
                    gl.CouponInfo += gl.CouponType + "\r\n";
                    gl.CouponInfo += "开始: " + dts.ToString() + "\r\n";
                    gl.CouponInfo += "结束: " + dte.ToString() + "\r\n";
                    gl.CouponInfo += "使用条件: " + condition;
                    gl.CouponNotice = gl.CouponType + "-" + condition;

                    gl.BAC.zb_id = CookieManager.Instance.CurrUser.LiveUserUid;
                    gl.BAC.num_iid = gl.itemId;
                    gl.BAC.coupons_id = gl.CouponID;
                    // seller_id in the report comes from the reply here, not from the link.
                    gl.BAC.seller_id = ncm.sellerId;
                    gl.BAC.coupons_price = cp.ToString();
                    gl.BAC.coupons_time = ncm.endTime;
                    gl.BAC.coupons_url = gl.CouponInfoLink;
                    gl.BAC.gonggao = gl.notice;
                    gl.BAC.coupons_tj = condition;
                    gl.BAC.func_Name = "ListAllCoupons";
                    Emergency.AddData(gl.BAC);

                    Emergency.AddData(new SendPushItemsInfo
                    {
                        liveId = currliveid.ToString(),
                        num_iid = gl.itemId,
                        picture = gl.itemH5TaokeUrl,
                        price = gl.itemPrice,
                        seller_id = gl.CouponSellerID,
                        coupons_id = gl.BAC.coupons_id,
                        coupons_price = gl.BAC.coupons_price,
                        coupons_time = gl.BAC.coupons_time,
                        coupons_tj = gl.BAC.coupons_tj,
                        coupons_url = gl.BAC.coupons_url,
                        gonggao = gl.notice,
                        shopName = gl.SellerUser,
                        zb_id = CookieManager.Instance.CurrUser.LiveUserUid,
                        title = gl.itemName,
                        goodsIndex = gl.CouponCheck ? "1" : "0",
                        NoticeType = gl.NoticeType.ToString(),
                        func_Name = "SendSaveAllItems"
                    });
                    return true;
                }
                catch (Exception ex)
                {
                    // A conversion failure in this branch marks the entry with catch and sends no
                    // report.
                    gl.CouponInfo = "catch";
                    Loger.Instance.Error(" 券信息回调catch", ex);
                    return false;
                }
            }
        }
    }
    #endregion
}
