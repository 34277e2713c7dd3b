/*
 * Two records of the current login, kept in Globals: BLoginUser carries the site profile of the
 * logged-in user, and SLoginUser carries the licence serial number and its state.
 */
namespace Melvito.Baihe.Jiaoyou.Infrastructure.Models
{
    public class BLoginUser
    {
        public string UserName { get; set; }
        public string MemberID { get; set; }
        public string NickName { get; set; }
        public int Gender { get; set; }
        public string Location { get; set; }
        public string AvatarUrl { get; set; }
    }

    public class SLoginUser
    {
        public string SerialNumber { get; set; }
        public int UserState { get; set; }
    }
}
