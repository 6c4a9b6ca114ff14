// 替身: 代替第三方库 DotnetSpider 的 StringClassEx(注册源中没有), 只有程序调用的 FormatJson。
namespace DotnetSpider
{
    public static class StringClassEx
    {
        /// <summary>
        /// 取出 JSONP 回调中的 JSON, 如 mtopjsonp1({...}) 得到 {...}; 普通 JSON 原样返回
        /// </summary>
        public static string FormatJson(string str)
        {
            if (str == null)
            {
                return null;
            }
            var text = str.Trim();
            int start = text.IndexOf('(');
            int end = text.LastIndexOf(')');
            if (text.StartsWith("{") || text.StartsWith("[") || start < 0 || end < start)
            {
                return text;
            }
            return text.Substring(start + 1, end - start - 1);
        }
    }
}
