/*
 * Holds process-wide login state: one cookie container shared across web requests, and the two
 * current-user records, which stay null until assigned.
 */
using System.Net;
using Melvito.Baihe.Jiaoyou.Infrastructure.Models;
namespace Melvito.Baihe.Jiaoyou.Infrastructure
{
    public class Globals
    {
        public static CookieContainer LoginCookie = new CookieContainer();
        public static BLoginUser BLoginUser;
        public static SLoginUser SLoginUser;
    }
}
