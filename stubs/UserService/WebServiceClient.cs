// Stand-in for the client of the licence web service, which cannot be had here: it refuses every user and serial number.
using System;
namespace Melvito.Baihe.Jiaoyou.BLL.UserService
{
    public class LoginUser
    {
        public int LoginState { get; set; }
        public int UserState { get; set; }
    }

    public class WebServiceClient
    {
        public static WebServiceClient CreateInstance()
        {
            return new WebServiceClient();
        }

        public static string CreateToken()
        {
            return Guid.NewGuid().ToString();
        }

        public int Register(string token, string userName, string serialNumber)
        {
            return 0;
        }

        public LoginUser CheckUser(string token, string userName, string registerNumber)
        {
            return new LoginUser() { LoginState = 0 };
        }

        public int GetUserState(string token, string serialNumber)
        {
            return 0;
        }
    }
}
