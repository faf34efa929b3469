/*
 * HttpItem carries the request settings and HttpResult returns only the response status code.
 * FastRequest sends one request with a three-second timeout and turns every failure into a result
 * instead of throwing.
 */
using System;
using System.Net;

namespace ExControls
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public class HttpItem
    {
        /// <summary>
        /// 请求地址
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 是否跟随重定向
        /// </summary>
        public bool Allowautoredirect { get; set; }

        /// <summary>
        /// 是否保持连接
        /// </summary>
        public bool KeepAlive { get; set; }
    }

    /// <summary>
    /// 请求结果
    /// </summary>
    public class HttpResult
    {
        /// <summary>
        /// 回应的状态码，未得到回应时为 0
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }
    }

    /// <summary>
    /// Http 请求
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 快速请求：三秒内取得回应的状态码；拒绝、超时或地址无效时返回状态码 0，不抛出异常
        /// </summary>
        public HttpResult FastRequest(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.AllowAutoRedirect = item.Allowautoredirect;
                request.KeepAlive = item.KeepAlive;
                request.Timeout = 3000;
                // The response is disposed as soon as its status is read; its body is never read.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    result.StatusCode = response.StatusCode;
                }
            }
            catch (WebException e)
            {
                // GetResponse throws WebException for error statuses such as 404, but the
                // exception still carries the response, so that code is kept; timeouts and refused
                // connections have no response and leave the default.
                if (e.Response is HttpWebResponse response)
                    result.StatusCode = response.StatusCode;
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
