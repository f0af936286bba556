/*
 * Pairs the menu category repository interface with a class that adds nothing beyond the generic
 * base and only passes it the factory.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IMenuCatagoryRepository : IRepository<MenuCatagory>
    {
    }

    public class MenuCatagoryRepository : RepositoryBase<MenuCatagory>, IMenuCatagoryRepository
    {
       public MenuCatagoryRepository(IDbFactory dbFactory) : base(dbFactory)
       { }
    }
}
