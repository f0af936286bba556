/*
 * Gives callers access to order items by passing each read and write to an order item repository,
 * with a unit of work held for committing. Create and Delete reach only the repository; Save is
 * the one method that calls Commit on the unit of work.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Services
{

    public interface IOrderItemService
    {
        IEnumerable<OrderItem> GetAll();
        OrderItem GetById(int id);
        void Create(OrderItem OrderItem);
        void Delete(OrderItem OrderItem);
        void Save();
    }

    public class OrderItemService : IOrderItemService
    {
        private readonly IOrderItemRepository OrderItemRepository;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// The parameter is the concrete repository class, assigned to the interface-typed field.
        /// </summary>
        public OrderItemService(OrderItemRepository OrderItemRepository, IUnitOfWork unitOfWork)
        {
            this.OrderItemRepository = OrderItemRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<OrderItem> GetAll()
        {
            return OrderItemRepository.GetAll();
        }

        public OrderItem GetById(int id)
        {
            // No argument checks are made here. Ids and entities, null included, go to the
            // repository unchanged, and its result is returned as is.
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

        public void Save()
        {
            unitOfWork.Commit();
        }
    }
}
