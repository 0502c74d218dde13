/*
 * Sends blocking HTTP requests and returns each response body as a UTF-8 string. GetHtml issues a
 * GET with any query already in the URL, and Post sends UTF-8 form data with a Referer header.
 * Both methods are static, share no state, and create and dispose one request per call; a
 * non-success status code surfaces as a WebException from GetResponse.
 */
using System.Net;
using System.Text;
using System.IO;
using System.Web;
using System.IO.Compression;

namespace AutoFillApp
{
    public class HttpHelper
    {
        /// <summary>
        /// 发出GET请求
        /// </summary>
        /// <param name="Url">URL地址，如果GET含参数，则参数包含在Url中，如http://www.taobao.com/true.php?id=1</param>
        public static string GetHtml(string Url)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "GET";
            request.AllowAutoRedirect = true;//是否允许跳转
            // A null Proxy bypasses the system default proxy, so the request goes straight to the
            // host.
            request.Proxy = null;
            request.KeepAlive = false;
            request.ContentType = "application/json; charset=UTF-8";
            // Only gzip-encoded bodies are decompressed; the text is then read as UTF-8 whatever
            // charset the server declares.
            request.AutomaticDecompression = DecompressionMethods.GZip;
            using var httpWebResponse = (HttpWebResponse)request.GetResponse();
            using var stream = httpWebResponse.GetResponseStream();
            using var streamReader = new StreamReader(stream, Encoding.UTF8);
            var text = streamReader.ReadToEnd();
            streamReader.Close();
            stream.Close();
            if (httpWebResponse != null)
            {
                httpWebResponse.Close();
            }
            if (request != null)
            {
                request.Abort();
            }
            return text;
        }
        /// <summary>
        /// 发送Post请求
        /// </summary>
        /// <param name="Url">URL地址</param>
        /// <param name="Data">发送数据 </param>
        public static string Post(string Url, string Data, string Referer)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.Referer = Referer;
            // Data is sent as given, so callers must pass an already URL-encoded form string such
            // as "a=1&b=2".
            var buffer = Encoding.UTF8.GetBytes(Data);
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count, not the string length: "a=中" is 3 characters
            // but 5 bytes, and it must be set before GetRequestStream.
            request.ContentLength = buffer.Length;
            using var stream = request.GetRequestStream();
            stream.Write(buffer, 0, buffer.Length);
            using var httpWebResponse = (HttpWebResponse)request.GetResponse();
            using var streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
            var text = streamReader.ReadToEnd();
            streamReader.Close();
            stream.Close();
            if (httpWebResponse != null)
            {
                httpWebResponse.Close();
            }
            if (request != null)
            {
                request.Abort();
            }
            return text;
        }
    }
}
