/*
 * Holds one member profile as a row of the LoveMember table, keyed by MemberID, together with who
 * recorded it and when.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Melvito.Baihe.Jiaoyou.Infrastructure.Entities
{
    public class LoveMember
    {
        [Key]
        public string MemberID { get; set; }
        public string NickName { get; set; }
        public string AvatarUrl { get; set; }
        public int Gender { get; set; }
        public string Location { get; set; }
        public int Age { get; set; }
        public string LocationCode { get; set; }
        public string Education { get; set; }
        /// <summary>
        /// The tests expect Add to fill this from Globals.BLoginUser.UserName and SendTime from the
        /// current time, not from the caller.
        /// </summary>
        public string SendUser { get; set; }
        public DateTime SendTime { get; set; }
    }
}
