/*
 * Saves the login form to LoginInfo.txt in the base directory, one value per line in argument
 * order, replacing any earlier file.
 */
using System;
using System.IO;
namespace Melvito.Baihe.Jiaoyou.Infrastructure
{
    public class LoginInfo
    {
        public static void Write(string userName, string password, string registerNumber, bool isAutoLogin, bool isRememberPassword)
        {
            // The flags are written with bool.ToString, so they appear as True or False.
            File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "LoginInfo.txt"), new[] { userName, password, registerNumber, isAutoLogin.ToString(), isRememberPassword.ToString() });
        }
    }
}
