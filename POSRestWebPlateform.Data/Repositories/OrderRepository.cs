/*
 * Pairs the order repository interface with a class that adds nothing beyond the generic base,
 * only handing it the factory.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IOrderRepository : IRepository<Order>
    {
    }

    public class OrderRepository : RepositoryBase<Order>, IOrderRepository
    {
      public OrderRepository(IDbFactory dbFactory) : base(dbFactory)
        { }
    }
}
