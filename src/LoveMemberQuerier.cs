/*
 * Stores and queries LoveMember rows. Each call opens its own XDataEntities context on the default
 * connection string, so nothing is cached between calls. Add stamps each new row with the
 * signed-in user from Globals, so a user must be logged in first. Exists lets callers skip members
 * that are already recorded.
 */
using System;
using System.Collections.Generic;
using Melvito.Baihe.Jiaoyou.Infrastructure.Entities;
using System.Linq;
using Melvito.Baihe.Jiaoyou.Infrastructure;

namespace Melvito.Baihe.Jiaoyou.BLL
{
    public class LoveMemberQuerier
    {
        public static void Add(LoveMember loveMember)
        {
            using (XDataEntities entities = new XDataEntities(DBHelper.DefaultConnString))
            {
                // Duplicates are ignored without error. If any sender has already stored this
                // MemberID, nothing is written and the first row's SendUser and SendTime stay as
                // they are.
                if (entities.LoveMember.Any(it => it.MemberID == loveMember.MemberID))
                    return;
                loveMember.SendUser = Globals.BLoginUser.UserName;
                loveMember.SendTime = DateTime.Now;
                entities.LoveMember.Add(loveMember);
                entities.SaveChanges();
            }
        }

        public static bool Exists(string targetMemberID)
        {
            using (XDataEntities entities = new XDataEntities(DBHelper.DefaultConnString))
            {
                if (entities.LoveMember.Any(it => it.MemberID == targetMemberID))
                    return true;
                return false;
            }
        }

        public static bool Exists(string targetMemberID, string sendUsername)
        {
            using (XDataEntities entities = new XDataEntities(DBHelper.DefaultConnString))
            {
                // Matches only rows stored by this sender, whereas the one-argument overload
                // matches a row from any sender.
                if (entities.LoveMember.Any(it => it.MemberID == targetMemberID && it.SendUser == sendUsername))
                    return true;
                return false;
            }
        }

        public List<LoveMember> GetLoveMembers()
        {
            using (XDataEntities entities = new XDataEntities(DBHelper.DefaultConnString))
            {
                // ToList runs the query before the context is disposed, so the returned list is
                // already loaded.
                return entities.LoveMember.ToList();
            }
        
        }

        public static int GetLoveMembersCount()
        {
            using (XDataEntities entities = new XDataEntities(DBHelper.DefaultConnString))
            {
                return entities.LoveMember.Count();
            }
        }
    }
}
