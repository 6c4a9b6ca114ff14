// 替身: 代替第三方库 DotnetSpider.Core.HttpHelpers(注册源中没有)。
// 只写出程序调用到的成员: GetHtml 用 HttpWebRequest 真正发出请求(经系统代理设置),
// 一个静态 Cookie 仓库保存会话的 Cookie, 由保存的登录载入并随每次应答的 Set-Cookie 更新。
using System;
using System.IO;
using System.Net;
using System.Text;

namespace DotnetSpider.Core.HttpHelpers
{
    public enum PostDataType
    {
        String
    }

    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; } = "GET";
        public string Cookie { get; set; }
        public string Referer { get; set; }
        public string ContentType { get; set; } = "text/html";
        public PostDataType PostDataType { get; set; }
        public string Postdata { get; set; }
    }

    public class HttpResult
    {
        public string Html { get; set; } = "";
        public string ResponseUri { get; set; }
        public int StatusCodeNum { get; set; }
        public string RedirectUrl { get; set; } = "";
    }

    public static class HttpHelper
    {
        private static readonly object LockCookie = new object();

        /// <summary>
        /// 会话的 Cookie 仓库
        /// </summary>
        public static CookieCollection CookieCollection { get; set; } = new CookieCollection();

        /// <summary>
        /// 当前 Unix 时间, 13 位毫秒
        /// </summary>
        public static string Get13longtime
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(); }
        }

        public static HttpResult GetHtml(HttpItem item)
        {
            var result = new HttpResult();
            try
            {
                var uri = new Uri(item.URL);
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = (item.Method ?? "GET").ToUpperInvariant();
                request.AllowAutoRedirect = false;
                request.ServerCertificateValidationCallback = delegate { return true; };
                request.Referer = item.Referer;
                request.ContentType = item.ContentType;
                // 请求的 Cookie 放进容器, 应答的 Set-Cookie 才会被解析到 response.Cookies
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(uri, StrCookieToCookieCollection(item.Cookie));
                if (request.Method == "POST")
                {
                    byte[] body = Encoding.UTF8.GetBytes(item.Postdata ?? "");
                    request.ContentLength = body.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    response = (HttpWebResponse)ex.Response;
                }
                using (response)
                {
                    result.StatusCodeNum = (int)response.StatusCode;
                    result.ResponseUri = response.ResponseUri.ToString();
                    result.RedirectUrl = response.Headers["Location"] ?? "";
                    lock (LockCookie)
                    {
                        var merged = new CookieCollection();
                        foreach (Cookie old in CookieCollection)
                        {
                            if (response.Cookies[old.Name] == null)
                            {
                                merged.Add(old);
                            }
                        }
                        foreach (Cookie c in response.Cookies)
                        {
                            merged.Add(new Cookie(c.Name, c.Value));
                        }
                        CookieCollection = merged;
                    }
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        result.Html = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 把 Cookie 仓库写成一行 Cookie 请求头
        /// </summary>
        public static string CookieCollectionToStrCookie()
        {
            var sb = new StringBuilder();
            lock (LockCookie)
            {
                foreach (Cookie c in CookieCollection)
                {
                    sb.Append(c.Name).Append('=').Append(c.Value).Append("; ");
                }
            }
            return sb.ToString().TrimEnd(' ', ';');
        }

        /// <summary>
        /// 把一行 Cookie 请求头拆成 Cookie 集合
        /// </summary>
        public static CookieCollection StrCookieToCookieCollection(string cookie)
        {
            var cc = new CookieCollection();
            foreach (var pair in (cookie ?? "").Split(';'))
            {
                int i = pair.IndexOf('=');
                if (i > 0)
                {
                    cc.Add(new Cookie(pair.Substring(0, i).Trim(), pair.Substring(i + 1).Trim()));
                }
            }
            return cc;
        }

        public static string GetCookieValueFromKey(string key)
        {
            lock (LockCookie)
            {
                return CookieCollection[key]?.Value;
            }
        }
    }
}
