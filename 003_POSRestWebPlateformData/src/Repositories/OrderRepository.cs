using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;

namespace POSRestWebPlateform.Data.Repositories
{
    /// <summary>
    /// Order repository; all operations come from RepositoryBase&lt;Order&gt; with no additions.
    /// </summary>
    public class OrderRepository : RepositoryBase<Order>, IOrderRepository
    {
      public OrderRepository(IDbFactory dbFactory) : base(dbFactory)
        { }
    }
}
