/*
 * Restores a saved login once per process. The single Instance, built when the type is
 * initialized, parses App.bin into HttpHelper's shared cookie collection and reads the account
 * fields from Data\App.ini into CurrUser. Later HTTP calls and Get_m_h5_tk both read that shared
 * collection. Any failure while loading is logged and leaves the remaining state unset.
 */
using System;
using System.IO;
using DotnetSpider.Core.HttpHelpers;

namespace ELTENIA
{
    /// <summary>
    /// 保存的登录: App.bin 是会话的 Cookie(一行 Cookie 请求头), Data\App.ini 是帐号
    /// </summary>
    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public SoftUser CurrUser { get; set; }

        private CookieManager()
        {
            try
            {
                // A missing App.bin leaves HttpHelper.CookieCollection as it was; Trim drops a
                // trailing newline before the header is parsed.
                if (File.Exists("App.bin"))
                {
                    HttpHelper.CookieCollection = HttpHelper.StrCookieToCookieCollection(File.ReadAllText("App.bin").Trim());
                }
                string path = "Data\\App.ini";
                if (File.Exists(path))
                {
                    // Missing keys become empty strings and a missing page size falls back to 5. A
                    // non-numeric page size makes Convert.ToInt32 throw before the assignment, so
                    // CurrUser stays null and the catch logs it.
                    CurrUser = new SoftUser
                    {
                        LiveUserName = Ini.INIGetStringValue(path, "User", "LiveUserName", ""),
                        LiveUserUid = Ini.INIGetStringValue(path, "User", "LiveUserUid", ""),
                        LiveListPageSize = Convert.ToInt32(Ini.INIGetStringValue(path, "User", "LiveListPageSize", "5"))
                    };
                }
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("载入登录信息失败", ex);
            }
        }

        /// <summary>
        /// _m_h5_tk 的令牌部分(第一个 '_' 之前), 没有时返回 null
        /// </summary>
        public string Get_m_h5_tk()
        {
            string tk = HttpHelper.GetCookieValueFromKey("_m_h5_tk");
            if (string.IsNullOrEmpty(tk))
            {
                return null;
            }
            // Example: a cookie value "tok_42" yields "tok"; a value with no '_' is returned
            // whole.
            return tk.Split('_')[0];
        }
    }
}
