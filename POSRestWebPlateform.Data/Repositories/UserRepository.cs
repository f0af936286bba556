/*
 * Pairs the user repository interface with a class that adds nothing beyond the generic base, only
 * handing it the factory.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IUserRepository : IRepository<User>
    {
    }

    public class UserRepository : RepositoryBase<User>, IUserRepository
    {
       public UserRepository(IDbFactory dbFactory) : base(dbFactory)
       { }
    }
}
