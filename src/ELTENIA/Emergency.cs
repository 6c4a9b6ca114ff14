/*
 * Queues report objects for a single background thread, which serializes each one to JSON and
 * posts it to the LinkServer URL read from the assembly's config file. AddData only enqueues, so
 * callers never wait on the network, and sends go out one at a time in queue order. A post that
 * does not return 200 is logged and dropped, not retried.
 */
using System.Collections.Concurrent;
using System.Configuration;
using System.Threading;
using DotnetSpider.Core.HttpHelpers;
using Newtonsoft.Json;

namespace ELTENIA
{
    /// <summary>
    /// 上报后台的队列, 由一个后台线程逐条以 JSON POST 到 .config 中的 LinkServer
    /// </summary>
    public static class Emergency
    {
        private static readonly BlockingCollection<object> Datas = new BlockingCollection<object>();

        private static readonly string LinkServer = ConfigurationManager.OpenExeConfiguration(typeof(Emergency).Assembly.Location)
            .AppSettings.Settings["LinkServer"]?.Value;

        static Emergency()
        {
            // Runs on first use of the class; as a background thread it does not keep the process
            // alive, so queued items can be lost at exit.
            new Thread(Send) { IsBackground = true, Name = "Emergency" }.Start();
        }

        public static void AddData(object data)
        {
            Datas.Add(data);
        }

        private static void Send()
        {
            foreach (object data in Datas.GetConsumingEnumerable())
            {
                string json = JsonConvert.SerializeObject(data);
                HttpResult result = HttpHelper.GetHtml(new HttpItem
                {
                    URL = LinkServer,
                    Method = "post",
                    ContentType = "application/json",
                    Postdata = json
                });
                if (result.StatusCodeNum != 200)
                {
                    Loger.Instance.Error("发送后台数据失败: " + json + "\r\n" + result.Html);
                }
            }
        }
    }
}
