/*
 * Contract for order lines: list all or by order id, fetch by id, create, delete one or many, and
 * commit with Save.
 */
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IOrderItemService
    {
        IEnumerable<OrderItem> GetAll();
        IEnumerable<OrderItem> GetByOrderId(int Id);
        OrderItem GetById(int id);
        void Create(OrderItem OrderItem);
        void Delete(OrderItem OrderItem);
        void DeleteRange(IEnumerable<OrderItem> OrderItem);
        void Save();
    }
}
