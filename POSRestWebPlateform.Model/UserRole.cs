/*
 * Identity user-role link keyed by int, adding no members.
 */
using Microsoft.AspNet.Identity.EntityFramework;
using System.Security.Claims;


namespace POSRestWebPlateform.Model
{
    public class UserRole : IdentityUserRole<int>
    {
        public UserRole()
        {
        }
    }
}
