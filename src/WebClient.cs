/*
 * Sends GET and form POST requests and returns the whole response body as text, decoded with the
 * caller's encoding. Both paths use Create, which attaches the caller's cookie container so
 * cookies set by one response go out with later requests. Both also use Read, which disposes the
 * response and its reader.
 */
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
namespace Melvito.Baihe.Jiaoyou.BLL
{
    public class WebClient
    {
        /// <summary>
        /// Runs once when the module loads, so code-page encodings such as gb2312, which .NET Core
        /// lacks by default, are available before any call.
        /// </summary>
        [ModuleInitializer]
        internal static void RegisterEncodings()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static string Get(string url, Encoding encoding, CookieContainer cookie)
        {
            return Read(Create(url, cookie), encoding);
        }

        public static string Post(string url, string data, Encoding encoding, CookieContainer cookie)
        {
            HttpWebRequest request = Create(url, cookie);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // The body uses the same encoding the reply is decoded with; data is sent as given, so
            // it must already be form-encoded.
            byte[] body = encoding.GetBytes(data);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            return Read(request, encoding);
        }

        private static HttpWebRequest Create(string url, CookieContainer cookie)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookie;
            return request;
        }

        private static string Read(HttpWebRequest request, Encoding encoding)
        {
            // GetResponse throws WebException on error statuses such as a 404, so callers get an
            // exception rather than an empty string.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
