/*
 * Registers, checks and logs in users against a remote web service and the site's login page.
 * Login first asks the service to check the user name and serial number, then posts the
 * credentials. On success it saves any changed login settings and fills Globals.BLoginUser and
 * Globals.SLoginUser from the member page. The shared Globals.LoginCookie carries the session
 * between these requests.
 */
using Melvito.Baihe.Jiaoyou.BLL.UserService;
using Melvito.Baihe.Jiaoyou.Infrastructure;
using Melvito.Baihe.Jiaoyou.Infrastructure.Models;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
namespace Melvito.Baihe.Jiaoyou.BLL.Users
{
    public class UserOperator
    {
        public int Register(string userName, string serialNumber)
        {
            return WebServiceClient.CreateInstance().Register(WebServiceClient.CreateToken(), userName, serialNumber);
        }


        /// <summary>
        /// Resulting LoginState: the service's value is returned unchanged unless it is 1. A
        /// successful page leaves it at 1, a wrong-credentials message gives 5, any other page
        /// gives 8, and any exception gives -1.
        /// </summary>
        public LoginUser Login(string userName, string password, string registerNumber, bool isAutoLogin, bool isRememberPassword, string loadedUserName, string loadedPassword, bool loadedIsRememberPassword, bool loadedIsAutoLogin)
        {
            try
            {
                //检验
                LoginUser user = WebServiceClient.CreateInstance().CheckUser(WebServiceClient.CreateToken(), userName, registerNumber);
                if (user.LoginState != 1)
                    return user;

                //登录
                string loginData = "user=" + HttpUtility.UrlEncode(userName, Encoding.GetEncoding("gb2312")) + "&pass=" + HttpUtility.UrlEncode(password, Encoding.GetEncoding("gb2312")) + "&backurl=&submit=";
                string htmlResults = WebClient.Post("http://3g.baihe.com/login.php?action=submit", loginData, Encoding.GetEncoding("gb2312"), Globals.LoginCookie);
                if (htmlResults.Contains("登录成功"))
                {
                    // Settings are written only when some value differs from what was loaded, so
                    // an unchanged login does not rewrite them.
                    if (loadedUserName != userName || loadedPassword != password || loadedIsRememberPassword != isRememberPassword || loadedIsAutoLogin != isAutoLogin)
                    {
                        LoginInfo.Write(userName, password, registerNumber, isAutoLogin, isRememberPassword);
                    }

                    // Reuses Globals.LoginCookie so this request runs in the session of the login
                    // just posted.
                    htmlResults = WebClient.Get("http://user.baihe.com/User/member.jsp", Encoding.GetEncoding("gb2312"), Globals.LoginCookie);
                    Globals.BLoginUser = GetUserInfo(htmlResults, userName);
                    Globals.SLoginUser = new SLoginUser()
                    {
                        SerialNumber = registerNumber,
                        UserState = user.UserState
                    };
                    return user;
                }
                else if (htmlResults.Contains("用户名或密码错误"))
                {
                    user.LoginState = 5;
                }
                else
                    user.LoginState = 8;
                return user;
            }
            catch (Exception)
            {
                // Every exception, including failed parsing inside GetUserInfo, becomes state -1
                // with no further detail.
                return new LoginUser() { LoginState = -1 };
            }
        }



        public int GetUserState(string serialNumber)
        {
            return WebServiceClient.CreateInstance().GetUserState(WebServiceClient.CreateToken(), serialNumber);
        }

        private BLoginUser GetUserInfo(string htmlResults, string userName)
        {
            string nickName = Regex.Match(htmlResults, "mbInfoName main.+?target=\"_blank\">(.+?)</a>", RegexOptions.Singleline).Result("$1");
            // The embedded object after uid: is flattened by removing quotes and splitting on
            // commas. Positions are fixed: index 0 is the member ID, 1 the location and 7 the
            // gender, each value taken after its first colon, e.g. a piece gender:1 gives 1.
            string content = Regex.Match(htmlResults, "\\{uid:(.+?)\\}\\);", RegexOptions.Singleline).Result("$1").Replace("\"", "");
            string[] arrContent = content.Split(',');
            BLoginUser blu = new BLoginUser
            {
                UserName = userName,
                MemberID = arrContent[0],
                NickName = nickName,
                Gender = int.Parse(arrContent[7].Split(':')[1]),
                Location = arrContent[1].Split(':')[1]
            };
            // The capture stops just before jpg, so the URL lacks its extension. A nopic
            // placeholder gets a default image instead, with gender 0 taking the female one.
            string avatarUrl = Regex.Match(htmlResults, "pic\" src=\"(.+?)jpg", RegexOptions.Singleline).Result("$1");
            if (avatarUrl.Contains("nopic"))
            {
                if (blu.Gender == 0)
                    blu.AvatarUrl = "http://images.baihe.com/images/baihe_new/images/default_pictures/120_150/nopic_female.gif";
                else
                    blu.AvatarUrl = "http://images.baihe.com/images/baihe_new/images/default_pictures/120_150/nopic_male.gif";
            }        
            else
            {
                // For example, .../a_36_45. becomes .../a_80_100.jpg.
                blu.AvatarUrl = avatarUrl.Replace("36_45", "80_100") + "jpg";
            }
            return blu;
        }
    }


}
