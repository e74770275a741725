/*
 * Fetches web content over HTTP. The Get overloads download a page as a string and turn any
 * exception into an "error:"-prefixed message instead of throwing. HttpFileExists probes a URL
 * with a HEAD request.
 */
using System;
using System.Net;

namespace EmailNotify
{
    /// <summary>
    /// AppWeb 读取网页
    /// </summary>
    public class AppWeb
    {
        /// <summary>
        /// 读取网页内容, 失败时返回 "error:" + 错误信息
        /// </summary>
        public static string Get(string url)
        {
            return Get(url, "");
        }

        /// <summary>
        /// 以指定编码 (utf8) 读取网页内容, 失败时返回 "error:" + 错误信息
        /// </summary>
        public static string Get(string url, string encoding)
        {
            try
            {
                WebClient client = new WebClient();
                // Only "utf8", in any letter case, selects UTF-8; every other value, including the
                // one the single-argument overload passes, uses Encoding.Default.
                client.Encoding = encoding.ToLower() == "utf8" ? System.Text.Encoding.UTF8 : System.Text.Encoding.Default;
                return client.DownloadString(url);
            }
            catch (Exception ex)
            {
                return "error:" + ex.Message;
            }
        }

        /// <summary>
        /// 服务器上是否存在该文件
        /// </summary>
        public static bool HttpFileExists(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Any status other than 200 counts as missing, and exceptions raised by
                    // GetResponse are caught below and also yield false.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
