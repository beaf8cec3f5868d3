/*
 * Converts directory principals into plain name and email pairs for the GUI. GetUsers maps each
 * UserPrincipal's Name to UserName, and its UserPrincipalName when useUPN is set, or its
 * EmailAddress otherwise, to the email field.
 */
using System.Collections.Generic;
using CloudFaxToolkit.Common;
using System.DirectoryServices.AccountManagement;

namespace CloudFaxToolkit.Gui
{
    public class User
    {
        public string UserName;
        public string EmailAddress;

        public User(string userName, string emailAddress)
        {
            this.UserName = userName;
            this.EmailAddress = emailAddress;
        }

        public static List<User> GetUsers(List<UserPrincipal> users, bool useUPN)
        {
            List<User> FinalUsers = new List<User>();

            foreach (var user in users)
            {
                string ea = useUPN ? user.UserPrincipalName : user.EmailAddress;
                User newUser = new User(user.Name, ea);
                FinalUsers.Add(newUser);
            }
            return FinalUsers;
        }
    }
}
