/*
 * Download helpers on WebClient: one saves a URL to a file and lets errors reach the caller, the
 * other returns an Image or null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace ELTENIA
{
    public static class HttpDown
    {
        /// <summary>
        /// 下载文件保存到 path
        /// </summary>
        public static void DownLoadFileToLocalFile(string url, string path)
        {
            using (var wc = new WebClient())
            {
                wc.DownloadFile(url, path);
            }
        }

        /// <summary>
        /// 下载图片, 失败返回 null
        /// </summary>
        public static Image DownloadImageToStream(string url)
        {
            try
            {
                using (var wc = new WebClient())
                {
                    // The MemoryStream stays undisposed because an Image from Image.FromStream
                    // needs its source stream open for its whole lifetime.
                    return Image.FromStream(new MemoryStream(wc.DownloadData(url)));
                }
            }
            catch (Exception ex)
            {
                Loger.Instance.Error("下载图片失败: " + url, ex);
                return null;
            }
        }
    }
}
