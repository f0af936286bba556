// Stand-in for ASP.NET Identity (Microsoft.AspNet.Identity, Microsoft.AspNet.Identity.EntityFramework),
// which no registry serves here: the generic base classes the Model derives from, with the members
// that the program uses, and GetUserId<T> reading the NameIdentifier claim.
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Security.Principal;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser<TKey, TLogin, TRole, TClaim>
    {
        public TKey Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        public ICollection<TRole> Roles { get; private set; } = new List<TRole>();
    }

    public class IdentityRole<TKey, TUserRole>
    {
        public TKey Id { get; set; }
        public string Name { get; set; }
        public ICollection<TUserRole> Users { get; private set; } = new List<TUserRole>();
    }

    public class IdentityUserRole<TKey>
    {
        public TKey UserId { get; set; }
        public TKey RoleId { get; set; }
    }

    public class IdentityUserClaim<TKey>
    {
    }

    public class IdentityUserLogin<TKey>
    {
    }
}

namespace Microsoft.AspNet.Identity
{
    public static class IdentityExtensions
    {
        public static T GetUserId<T>(this IIdentity identity) where T : IConvertible
        {
            var claim = (identity as ClaimsIdentity)?.FindFirst(ClaimTypes.NameIdentifier);
            return claim == null ? default(T) : (T)Convert.ChangeType(claim.Value, typeof(T));
        }
    }
}
