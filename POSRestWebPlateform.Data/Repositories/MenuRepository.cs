/*
 * Pairs the menu repository interface with a class that adds nothing beyond the generic base, only
 * handing it the factory.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IMenuRepository : IRepository<Menu>
    {
    }

    public class MenuRepository : RepositoryBase<Menu>, IMenuRepository
    {
       public MenuRepository(IDbFactory dbFactory) : base(dbFactory)
       { }
    }
}
