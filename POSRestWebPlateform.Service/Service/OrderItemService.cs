/*
 * Serves order lines through the order-item repository, committing through the shared unit of work
 * only in Save. Listing all lines asks for their menu, their order and that order's daily sale,
 * while lines for one order ask for the menu only.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public class OrderItemService : IOrderItemService
    {
        private readonly IOrderItemRepository OrderItemRepository;
        private readonly IUnitOfWork unitOfWork;
        public OrderItemService(IOrderItemRepository OrderItemRepository, IUnitOfWork unitOfWork)
        {
            this.OrderItemRepository = OrderItemRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<OrderItem> GetAll()
        {
            // "Order.DailySale" is a dotted path that reaches the daily sale through each line's
            // order.
            return OrderItemRepository.GetAll(new[] { "Menu", "Order", "Order.DailySale" });
        }

        public IEnumerable<OrderItem> GetByOrderId(int Id)
        {
            return OrderItemRepository.GetMany(new[] { "Menu" }, x => x.OrderId == Id);
        }
        
        public OrderItem GetById(int id)
        {
            return OrderItemRepository.GetById(id);
        }

        public void Create(OrderItem OrderItem)
        {
            OrderItemRepository.Add(OrderItem);
        }
        public void Delete(OrderItem OrderItem)
        {
            OrderItemRepository.Delete(OrderItem);
        }
        public void DeleteRange(IEnumerable<OrderItem> OrderItem)
        {
            // Hands the whole sequence to the repository in one call; as with Delete, nothing is
            // committed until Save.
            OrderItemRepository.DeleteRange(OrderItem);
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

    }
}
