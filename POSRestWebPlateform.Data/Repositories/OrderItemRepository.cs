/*
 * Extends the generic order item repository with one call that removes many items at once.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IOrderItemRepository : IRepository<OrderItem>
    {
        void DeleteRange(IEnumerable<OrderItem> OrderItem);
    }

    public class OrderItemRepository : RepositoryBase<OrderItem>, IOrderItemRepository
    {
        public OrderItemRepository(IDbFactory dbFactory) : base(dbFactory)
        { }

        public void DeleteRange(IEnumerable<OrderItem> OrderItem)
        {
            // The caller chooses which items go; the sequence is passed unchanged to the context's
            // OrderItem set in a single call.
            DbContext.OrderItem.RemoveRange(OrderItem);
        }


    }
}
