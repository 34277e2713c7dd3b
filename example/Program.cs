/*
 * Exercises the licence and member calls once from the command line. It registers, reads the user
 * state and logs in with the user name in args[0], the password in args[1] and the serial number
 * in args[2]. It then prints the stored member count and each stored member.
 */
using System;
using Melvito.Baihe.Jiaoyou.BLL;
using Melvito.Baihe.Jiaoyou.BLL.Users;
using Melvito.Baihe.Jiaoyou.Infrastructure.Entities;
namespace Melvito.Baihe.Jiaoyou.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            UserOperator userOperator = new UserOperator();
            // With fewer than three arguments this line throws IndexOutOfRangeException before
            // anything is printed, because args[2] is read here.
            Console.WriteLine("Register: " + userOperator.Register(args[0], args[2]));
            Console.WriteLine("GetUserState: " + userOperator.GetUserState(args[2]));
            Console.WriteLine("Login: " + userOperator.Login(args[0], args[1], args[2], false, false, "", "", false, false).LoginState);
            Console.WriteLine("Members: " + LoveMemberQuerier.GetLoveMembersCount());
            foreach (LoveMember member in new LoveMemberQuerier().GetLoveMembers())
            {
                Console.WriteLine(member.MemberID + " " + member.NickName + " " + member.SendUser + " " + member.SendTime);
            }
        }
    }
}
