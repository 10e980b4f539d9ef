using System;
using System.Collections.Generic;
using System.Web.Security;

namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// The login accounts (ASP.NET Membership users), cached as a list for the admin pages.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Users : BaseMembers
    {
        public string UserName { get; private set; }
        public string Email { get; private set; }

        /// <summary>
        /// All accounts, by user name.
        /// </summary>
        public static List<Users> GetUsers()
        {
            return GetCachedData("Members_Users", delegate
            {
                List<Users> users = new List<Users>();
                foreach (MembershipUser user in Membership.GetAllUsers())
                    users.Add(new Users { UserName = user.UserName, Email = user.Email });
                return users;
            });
        }

        /// <summary>
        /// The accounts that have no member profile yet.
        /// </summary>
        public static List<Users> GetUsersWithoutMember()
        {
            List<string> memberNames = Members.GetMembers().ConvertAll(member => member.MemberName.ToLower());
            return GetUsers().FindAll(user => !memberNames.Contains(user.UserName.ToLower()));
        }

        /// <summary>
        /// Drops the cached list, after accounts were created or deleted.
        /// </summary>
        public static void ClearCache()
        {
            PRIVOMEXObject.PurgeCacheItems("Members_Users");
        }
    }
}
