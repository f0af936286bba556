/*
 * Identity user keyed by int that uses the custom login, role and claim types, and adds an
 * optional branch, a user type and a last login time.
 */
using System;

using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Security.Claims;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity;

namespace POSRestWebPlateform.Model
{
    public class User : IdentityUser<int, UserLogin, UserRole, UserClaim>
    {
        /// <summary>
        /// Identity is static, so every User shares one value.
        /// </summary>
        public static object Identity { get; set; }
        public int? BranchId { get; set; }
        public string UserType { get; set; }
        public DateTime? LastLogin { get; set; }
        public Branch Branch{ get; set; }
    }
    
}
