using System.IO;
using System.Net;
using System.Text;

namespace YouBook
{
    /// <summary>
    /// Http请求参数
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }

        public string Referer { get; set; }

        public string UserAgent { get; set; }

        public int Timeout { get; set; } = 100000;

        public Encoding Encoding { get; set; }

        public ResultType ResultType { get; set; } = ResultType.String;
    }

    /// <summary>
    /// Http返回结果
    /// </summary>
    public class HttpResult
    {
        public string Html { get; set; } = "";

        public byte[] ResultByte { get; set; }

        public HttpStatusCode StatusCode { get; set; }
    }

    /// <summary>
    /// Http连接操作帮助类
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 以GET方式取得页面，失败时返回空的结果和状态码
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = "GET";
                request.Timeout = item.Timeout;
                request.ReadWriteTimeout = item.Timeout;
                request.Referer = item.Referer;
                request.UserAgent = item.UserAgent;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (MemoryStream stream = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(stream);
                    result.StatusCode = response.StatusCode;
                    result.ResultByte = stream.ToArray();
                    if (item.ResultType == ResultType.String)
                    {
                        result.Html = (item.Encoding ?? Encoding.UTF8).GetString(result.ResultByte);
                    }
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    result.StatusCode = response.StatusCode;
                    response.Close();
                }
            }
            return result;
        }
    }
}
