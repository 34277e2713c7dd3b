/*
 * Downloads one member's profile page using the caller's cookies and builds a LoveMember from its
 * HTML by regex matching; it keeps no state between calls.
 */
using Melvito.Baihe.Jiaoyou.Infrastructure.Entities;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace Melvito.Baihe.Jiaoyou.BLL
{
    class BMemberInfoGeter
    {
        public static LoveMember Get(string memberID, System.Net.CookieContainer loginCookie)
        {
            // The page is decoded as gb2312. The cookie container carries the session that the
            // profile request needs.
            string html = WebClient.Get("http://profile.baihe.com/new/BasicInfo.action?oppId=" + memberID, Encoding.GetEncoding("gb2312"), loginCookie);
            return new LoveMember()
            {
                MemberID = memberID,
                NickName = Regex.Match(html, "userNameStrong\">(.+?)</strong>", RegexOptions.Singleline).Result("$1"),
                AvatarUrl = Regex.Match(html, @"oppMainPhoto = ""(.+?)"";", RegexOptions.Singleline).Result("$1"),
                Gender = html.Contains("的他") ? 1 : 0,
                Location = Regex.Match(html, @"来自 (.+?) ", RegexOptions.Singleline).Result("$1"),
                Age = int.TryParse(Regex.Match(html, @"([0-9]+)岁的", RegexOptions.Singleline).Groups[1].Value, out int age) ? age : 0,
                LocationCode = Regex.Match(html, @"var destCity = """"\+([0-9]+);", RegexOptions.Singleline).Groups[1].Value,
                Education = Regex.Match(html, @"学历：\<\/strong\>(.+?)\<", RegexOptions.Singleline).Groups[1].Value,
            };
        }
    }
}
