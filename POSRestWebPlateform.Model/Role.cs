/*
 * Identity role with integer keys and UserRole as its user-role link type; the name constructor
 * only sets Name.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Security.Claims;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity;

namespace POSRestWebPlateform.Model
{
    public class Role : IdentityRole<int, UserRole>
    {
        public Role() { }

        public Role(string name)
        {
            Name = name;
        }

    }
}
