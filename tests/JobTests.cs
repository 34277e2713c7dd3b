/*
 * Three xUnit tests. The first checks that the stubbed licence service refuses register, state and
 * login and sets no logged-in user. The second checks that LoveMemberQuerier stores a member id
 * only once and stamps the sender and time. The third checks that BMemberInfoGeter reads every
 * profile field from a page served by the stub site. The tests share static state,
 * Globals.BLoginUser and the XData.db file, so each sets what it needs first.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Melvito.Baihe.Jiaoyou.BLL;
using Melvito.Baihe.Jiaoyou.BLL.Users;
using Melvito.Baihe.Jiaoyou.Infrastructure;
using Melvito.Baihe.Jiaoyou.Infrastructure.Entities;
using Melvito.Baihe.Jiaoyou.Infrastructure.Models;
using Melvito.Baihe.Jiaoyou.Stubs;
using Xunit;
namespace Melvito.Baihe.Jiaoyou.Tests
{
    public class JobTests
    {
        [Fact]
        public void LicenceServiceRefusesRegisterStateAndLogin()
        {
            // Cleared first because another test assigns it; a refused login must leave it null.
            Globals.BLoginUser = null;
            UserOperator userOperator = new UserOperator();
            Assert.Equal(0, userOperator.Register("alice", "SN-1"));
            Assert.Equal(0, userOperator.GetUserState("SN-1"));
            Assert.Equal(0, userOperator.Login("alice", "secret", "SN-1", false, false, "", "", false, false).LoginState);
            Assert.Null(Globals.BLoginUser);
        }

        [Fact]
        public void RecordsEachMemberOnceWithSender()
        {
            Globals.BLoginUser = new BLoginUser() { UserName = "alice" };
            // Fresh GUIDs keep these ids apart from rows left in XData.db by earlier runs, which
            // is also why counts are taken relative to the starting count.
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            int count = LoveMemberQuerier.GetLoveMembersCount();
            LoveMemberQuerier.Add(new LoveMember() { MemberID = first, NickName = "A" });
            LoveMemberQuerier.Add(new LoveMember() { MemberID = second, NickName = "B" });
            // Reuses the first id with another nickname; it is expected to be skipped, so the
            // count grows by 2 and the saved row keeps "A".
            LoveMemberQuerier.Add(new LoveMember() { MemberID = first, NickName = "C" });
            Assert.Equal(count + 2, LoveMemberQuerier.GetLoveMembersCount());
            Assert.True(LoveMemberQuerier.Exists(second));
            Assert.False(LoveMemberQuerier.Exists(Guid.NewGuid().ToString()));
            // The two-argument Exists also matches the sender, and "bob" never recorded this id.
            Assert.True(LoveMemberQuerier.Exists(first, "alice"));
            Assert.False(LoveMemberQuerier.Exists(first, "bob"));
            LoveMember saved = new LoveMemberQuerier().GetLoveMembers().Single(it => it.MemberID == first);
            Assert.Equal("A", saved.NickName);
            Assert.Equal("alice", saved.SendUser);
            Assert.True(DateTime.Now - saved.SendTime < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void GetsMemberProfileFromSite()
        {
            string membersFile = Path.GetTempFileName();
            // Each line holds id, nickname, avatar URL, gender, location, age, location code and
            // education. The third line has an empty location code.
            File.WriteAllLines(membersFile, new[] { "7,张伟,http://p/7.jpg,1,北京,32,8611,本科", "8,李娜,http://p/8.jpg,0,上海,28,8631,硕士", "9,王芳,http://p/9.jpg,0,广州,26,,硕士" });
            // Port 18931 must be free; the listener runs on a background thread for the rest of
            // the process.
            BaiheSite.Start("18931", membersFile);
            // Routes every WebRequest through the stub, which answers only
            // profile.baihe.com/new/BasicInfo.action with a known oppId.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18931");
            foreach (string[] m in File.ReadAllLines(membersFile).Select(line => line.Split(',')))
            {
                LoveMember member = BMemberInfoGeter.Get(m[0], new CookieContainer());
                // Comparing whole rows checks that every field round-trips, including the third
                // line's empty location code.
                Assert.Equal(m, new[] { member.MemberID, member.NickName, member.AvatarUrl, member.Gender.ToString(), member.Location, member.Age.ToString(), member.LocationCode, member.Education });
            }
        }
    }
}
