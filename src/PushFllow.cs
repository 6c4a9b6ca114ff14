/*
 * Pushes a follow card for a named shop into a live broadcast, and defines the request and reply
 * shapes this needs. Run first looks up the shop's userId by name and shows its picture. It then
 * creates a followcard material through addMaterial and publishes it with publish_content_feed.
 * After a successful publish, the form body is cached per live id and the shop name is stored on
 * the current user. When a later reply asks for a lower rate, these two values let the last draft
 * be resent.
 */
using DotnetSpider.Core.HttpHelpers;
using Newtonsoft.Json;
using System;
using System.Web;
using ELTENIA;

namespace BELSAVEL
{
    #region 推送优惠券的json
    /// <summary>
    /// 直播优惠券推送结果-返回数据的类
    /// </summary>
    public class PushResult
    {
        /// <summary>
        /// 错误
        /// </summary>
        public string msgInfo { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success { get; set; }
    }
    #endregion




    #region 关注推送
    /// <summary>
    /// Holds no state of its own; what Run keeps between calls lives in HttpRuntime.Cache and in
    /// CookieManager's current user.
    /// </summary>
    public class PushFllow
    {
        /// <summary>
        /// Returns true with msg 推送成功 after a publish or a resend; otherwise it returns false with
        /// a reason in msg. userName must be non-empty. pictureBox1 receives the shop thumbnail as
        /// a side effect of the lookup.
        /// </summary>
        public bool Run(ulong liveID, System.Windows.Forms.PictureBox pictureBox1, string userName, out string msg)
        {
            string fllowUser = "";

            string tempResult = "";


            msg = "推送成功";

            if (string.IsNullOrEmpty(userName))
            {
                msg = "关注人为空,无法推送";
                return false;
            }

            fllowUser = userName;

            var httpItem = new HttpItem()
            {
                URL = "https://liveplatform.taobao.com/video/component/getUserInfo.do?shopName=" + System.Web.HttpUtility.UrlEncode(fllowUser) + "&_input_charset=utf-8",//URL     必需项    
                Method = "get",//URL     可选项 默认为Get   
                PostDataType = PostDataType.String,
                Cookie = HttpHelper.CookieCollectionToStrCookie()
            };

            #region 获取user_id
            // The lookup reply is read as ShopDOheader. An unknown name shows up as a null object
            // or an empty userId.
            var result = HttpHelper.GetHtml(httpItem);

            ShopDOheader shop = null;
            try
            {
                shop = Newtonsoft.Json.JsonConvert.DeserializeObject<ShopDOheader>(result.Html);
                if (shop == null)
                {
                    msg = "没有找到这个用户名1";
                    return false;
                }
                // A reply whose shopDO is explicitly null makes this line throw, and the catch
                // below reports the failure.
                if (string.IsNullOrEmpty(shop.shopDO.userId))
                {
                    msg = "没有找到这个用户名2";
                    return false;
                }
                if (shop.shopDO.pictureUrl != null)
                {
                    // The size suffix asks for a 32x32 thumbnail of the shop picture.
                    // The previous picture is disposed once it is replaced.
                    var oldImage = pictureBox1.Image;
                    pictureBox1.Image = HttpDown.DownloadImageToStream(shop.shopDO.pictureUrl + "_32x32");
                    oldImage?.Dispose();
                }
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("catch0 推送关注访问网页失败。", ex);
                msg = "推送失败.";
                return false;
            }
            #endregion

            httpItem = new HttpItem()
            {
                URL = "https://liveplatform.taobao.com/ajax/video/material/addMaterial.do",
                Method = "post",
                ContentType = "application/x-www-form-urlencoded",
                Referer = "https://liveplatform.taobao.com/live/liveDetail.htm?id=" + liveID,
                PostDataType = PostDataType.String
            };
            httpItem.Cookie = HttpHelper.CookieCollectionToStrCookie();
            var _tb_token_ = HttpHelper.GetCookieValueFromKey("_tb_token_");
            #region pushItem类 转 JSON
            // PushFllowPost carries bizType 7, source followcard, and the live id inside
            // extendParam. Its JSON is placed in the form body without URL encoding.
            var postfllow = new PushFllowPost(liveID, shop.shopDO.userId);

            string json = null;
            try
            {
                json = Newtonsoft.Json.JsonConvert.SerializeObject(postfllow);
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("catch1 推送关注Json已更改。", ex);
                msg = "推送失败.";
                return false;
            }
            #endregion

            httpItem.Postdata = "_tb_token_=" + _tb_token_ + "&skipTitleValidate=false&data=" + json + "&_input_charset=utf-8";


            result = HttpHelper.GetHtml(httpItem);

            PushFllowJsonResult addResult = null;
            try
            {
                // The shop name is encoded twice because the draft below is a doubly encoded
                // value; for example, a space becomes + and then %2B.
                fllowUser = HttpUtility.UrlEncode(fllowUser, System.Text.Encoding.UTF8);
                fllowUser = HttpUtility.UrlEncode(fllowUser, System.Text.Encoding.UTF8);
                addResult = Newtonsoft.Json.JsonConvert.DeserializeObject<PushFllowJsonResult>(result.Html);

                // When the platform asks for a lower request rate, the draft from the last
                // successful push is resent instead. This happens only when no shop has been
                // pushed yet or when it is the same shop as last time. A different shop returns
                // false, with the platform's answer in msg.
                if (result.Html.IndexOf("请控制频率") >= 0)
                {
                    if (CookieManager.Instance.CurrUser.DPname != null)
                    {
                        if (CookieManager.Instance.CurrUser.DPname != userName)
                        {
                            msg = addResult.message;
                            return false;
                        }
                    }
                    
                    // After 10 minutes without use the cache entry is gone. Get then returns null,
                    // and ToString throws into the outer catch. The draft is kept per live, so Get
                    // also returns null when none was cached for this live.
                    var cachedPost = HttpRuntime.Cache.Get("getpostdata" + liveID);
                    tempResult = cachedPost.ToString();
                    if (tempResult != "")
                    {
                        httpItem.Postdata = tempResult;
                        httpItem.URL = "https://liveplatform.taobao.com/live/action.do?api=publish_content_feed";
                        result = HttpHelper.GetHtml(httpItem);
                        tempResult = result.Html;
                        tempResult = tempResult.Replace("\r\n", "");

                        msg = "推送成功";
                        return true;
                    }
                }
                // interactiveName is the material name from the addMaterial reply. A missing
                // content or material throws into the outer catch.
                httpItem.Postdata = "_input_charset=utf-8&_tb_token_=" + _tb_token_ + "&draft=%257B%2522parentId%2522%253A%2522" + liveID + "%2522%252C%2522feedId%2522%253A%2522%2522%252C%2522feedType%2522%253A%2522706%2522%252C%2522interactiveName%2522%253A%2522" + addResult.content.material.name + "%2522%252C%2522title%2522%253A%2522" + fllowUser + "%2522%252C%2522name%2522%253A%2522%25E5%2585%25B3%25E6%25B3%25A8%25E5%25B0%258F%25E5%258D%25A1%2522%257D&conditions=null";
                httpItem.URL = "https://liveplatform.taobao.com/live/action.do?api=publish_content_feed";
                result = HttpHelper.GetHtml(httpItem);
                tempResult = result.Html;
                tempResult = tempResult.Replace("\r\n", "");


                try
                {
                    // The publish reply is read as PushResult, so only success and msgInfo are
                    // checked.
                    PushResult publishResult = Newtonsoft.Json.JsonConvert.DeserializeObject<PushResult>(tempResult);

                    if (publishResult.success == false)
                    {
                        msg = publishResult.msgInfo;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    msg = "catch - 推送失败.";
                    Loger.Instance.Error(msg, ex);
                    return false;
                }

                msg = "推送成功";
                // The entry is keyed by live id and has a sliding 10-minute expiry with no
                // absolute end.
                HttpRuntime.Cache.Insert("getpostdata" + liveID, httpItem.Postdata, null
                    , DateTime.MaxValue, TimeSpan.FromMinutes(10), System.Web.Caching.CacheItemPriority.High, null);

                // DPname records the last shop pushed; the rate-limit branch compares userName
                // against it.
                CookieManager.Instance.CurrUser.DPname = userName;
                return true;
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("catch2 推送关注Json已更改。", ex);
                msg = "推送失败.";
                return false;
            }
        }


        #region 类们
        /// <summary>
        /// Holds the fields of the shop lookup reply; Run reads only userId and pictureUrl.
        /// </summary>
        public class ShopDO
        {
            public string title { get; set; }
            public string pictureUrl { get; set; }
            public string shopId { get; set; }
            public string userId { get; set; }
            public string isTmall { get; set; }
            public string ratePic { get; set; }
        }

        public class ShopDOheader
        {
            /// <summary>
            /// If the reply has no shopDO member, this default stays in place, userId is null, and
            /// Run reports the name as not found.
            /// </summary>
            public ShopDO shopDO { get; set; } = new ShopDO();
        }

        public class PushFllowData
        {
            public string userId { get; set; }
            public string extendParam { get; set; }
            public string type { get; set; } = @"followcard";

            public PushFllowData(ulong liveID, string UserId)
            {
                this.userId = UserId;
                // extendParam is a JSON string nested inside the object, so it is serialized as
                // escaped text; liveID 123 gives {"feed_id":"123"}.
                this.extendParam = @"{""feed_id"":""" + liveID + @"""}";
            }

            public PushFllowData()
            {

            }
        }

        public class PushFllowPost
        {
            public PushFllowData data { get; set; }
            public long bizType { get; set; } = 7;
            public string source { get; set; } = @"followcard";

            public PushFllowPost(ulong liveID, string UserId)
            {
                data = new PushFllowData(liveID, UserId);
            }
        }
     

        /// <summary>
        /// This class and the three after it describe the addMaterial reply. Run reads message and
        /// content.material.name from it.
        /// </summary>
        public class PushFllowJsonResultData
        {
            public string extendParam { get; set; }
            public string type { get; set; }
            public long userId { get; set; }
        }

        public class PushFllowJsonResultMaterial
        {
            public string bizId { get; set; }
            public long bizType { get; set; }
            public String componentName { get; set; }
            public long componentOwnerId { get; set; }
            public PushFllowJsonResultData data { get; set; }
            public string gmtCreate { get; set; }
            public string gmtModified { get; set; }
            public long id { get; set; }
            public string name { get; set; }
            public string source { get; set; }
            public long status { get; set; }
            public string title { get; set; }
            public long userId { get; set; }
            public string userName { get; set; }
        }

        public class PushFllowJsonResultContent
        {
            public string materialName { get; set; }
            public PushFllowJsonResultMaterial material { get; set; }
        }

        public class PushFllowJsonResult
        {
            public PushFllowJsonResultContent content { get; set; }
            public string message { get; set; }
            public bool isSuccess { get; set; }
        }

       
        #endregion



    }
    #endregion






}
