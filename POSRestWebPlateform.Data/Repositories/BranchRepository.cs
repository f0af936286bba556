/*
 * Pairs the branch repository interface with a class that adds nothing beyond the generic base,
 * only handing it the factory.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IBranchRepository : IRepository<Branch>
    {
    }

    public class BranchRepository : RepositoryBase<Branch>, IBranchRepository
    {
       public BranchRepository(IDbFactory dbFactory) : base(dbFactory)
       {
       }
    }
}
