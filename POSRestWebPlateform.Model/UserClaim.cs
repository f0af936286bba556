/*
 * Identity user claim with an int user key, adding nothing beyond the base class and an empty
 * constructor.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Security.Claims;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity;

namespace POSRestWebPlateform.Model
{
    public class UserClaim : IdentityUserClaim<int>
    {
        public UserClaim()
        {
        }
    }
}
