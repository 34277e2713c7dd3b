// Stand-in for the dating site's member profile page: an HTTP proxy on loopback that renders each member of a members file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
namespace Melvito.Baihe.Jiaoyou.Stubs
{
    public class BaiheSite
    {
        static void Main(string[] args)
        {
            Start(args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string port, string membersFile)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Serve(listener.GetContext(), membersFile);
                }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(HttpListenerContext context, string membersFile)
        {
            HttpListenerRequest request = context.Request;
            string[] m = File.ReadAllLines(membersFile).Select(line => line.Split(','))
                .FirstOrDefault(member => request.Url.Host + request.Url.AbsolutePath == "profile.baihe.com/new/BasicInfo.action" && member[0] == request.QueryString["oppId"]);
            if (m == null)
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                string html = "<html><body><strong class=\"userNameStrong\">" + m[1] + "</strong>\n<script>var oppMainPhoto = \"" + m[2] + "\";\nvar destCity = \"\"+" + m[6] + ";</script>\n"
                    + "<p>来自 " + m[4] + " ，" + m[5] + "岁的" + (m[3] == "1" ? "他" : "她") + "</p>\n<p><strong>学历：</strong>" + m[7] + "</p></body></html>";
                byte[] body = Encoding.GetEncoding("gb2312").GetBytes(html);
                context.Response.ContentType = "text/html; charset=gb2312";
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }
    }
}
