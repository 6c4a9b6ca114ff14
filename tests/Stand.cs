using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DotnetSpider.Core.HttpHelpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BELSAVEL.Tests
{
    /// <summary>
    /// The stand-in server as the tests reach it: the saved login, its cookies, the back office and the feeds.
    /// </summary>
    internal static class Stand
    {
        public const string Uid = "2200800123456";
        public const ulong LiveId = 271000001;

        /// <summary>Puts the saved login where CookieManager reads it, and has it read before any test changes a cookie.</summary>
        public static void Login()
        {
            File.Copy("login/App.bin", "App.bin", true);
            File.Copy("login/App.ini", "Data\\App.ini", true);
            Assert.NotNull(ELTENIA.CookieManager.Instance.CurrUser);
        }

        /// <summary>Runs with one session cookie replaced (null: removed), then puts the cookies back.</summary>
        public static void WithCookie(string name, string value, Action run)
        {
            string saved = HttpHelper.CookieCollectionToStrCookie();
            var cookies = HttpHelper.StrCookieToCookieCollection(saved).Cast<Cookie>().Where(c => c.Name != name)
                .Select(c => c.Name + "=" + c.Value).ToList();
            if (value != null)
            {
                cookies.Add(name + "=" + value);
            }
            HttpHelper.CookieCollection = HttpHelper.StrCookieToCookieCollection(string.Join("; ", cookies));
            try
            {
                run();
            }
            finally
            {
                HttpHelper.CookieCollection = HttpHelper.StrCookieToCookieCollection(saved);
            }
        }

        /// <summary>The reports the back office has received.</summary>
        public static List<JObject> Reports()
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JsonConvert.DeserializeObject<List<JObject>>(wc.DownloadString("http://link.example/link"));
            }
        }

        /// <summary>The feeds published into lives, read from the stand-in itself.</summary>
        public static List<JObject> Feeds()
        {
            using (var wc = new WebClient { Encoding = Encoding.UTF8, Proxy = null })
            {
                return JsonConvert.DeserializeObject<List<JObject>>(wc.DownloadString(Environment.GetEnvironmentVariable("http_proxy").TrimEnd('/') + "/feeds"));
            }
        }

        /// <summary>Waits up to ten seconds for the queued reports to arrive.</summary>
        public static List<JObject> ReportsWhere(Func<JObject, bool> match, int count)
        {
            List<JObject> found = null;
            for (int i = 0; i < 100; i++)
            {
                found = Reports().Where(match).ToList();
                if (found.Count >= count)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            return found;
        }
    }
}
