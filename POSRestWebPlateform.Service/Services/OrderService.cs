/*
 * Passes order reads and writes through to an order repository and keeps a unit of work for
 * committing. The service adds no validation, so a null order or an unknown id goes to the
 * repository unchanged. Commit is reached only through Save.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Services
{

    public interface IOrderService
    {
        IEnumerable<Order> GetAll();
        Order GetById(int id);
        void Create(Model.Order Order);
        void Delete(Model.Order Order);
        void Save();
    }

    public class OrderService : IOrderService
    {
        private readonly IOrderRepository OrderRepository;
        private readonly IUnitOfWork unitOfWork;

        public OrderService(OrderRepository OrderRepository, IUnitOfWork unitOfWork)
        {
            this.OrderRepository = OrderRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<Order> GetAll()
        {
            return OrderRepository.GetAll();
        }

        public Order GetById(int id)
        {
            return OrderRepository.GetById(id);
        }

        public void Create(Order Order)
        {
            OrderRepository.Add(Order);
        }

        public void Delete(Order Order)
        {
            OrderRepository.Delete(Order);
        }

        /// <summary>
        /// Create and Delete never call this, so it is the only method that touches the unit of
        /// work.
        /// </summary>
        public void Save()
        {
            unitOfWork.Commit();
        }
    }
}
