/*
 * Serves orders through the order repository, with Save alone committing through the shared unit
 * of work. Lookups narrow orders by the user who punched them, by branch and daily sale, by those
 * plus an order number, or by a set of daily-sale ids.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;
using System.Linq;

namespace POSRestWebPlateform.Service
{
    public class OrderService : IOrderService
    {
        private readonly IOrderRepository OrderRepository;
        private readonly IUnitOfWork unitOfWork;
        public OrderService(IOrderRepository OrderRepository, IUnitOfWork unitOfWork)
        {
            this.OrderRepository = OrderRepository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Includes "DailySale", which the dashboard filters on.
        /// </summary>
        public IEnumerable<Order> GetAll()
        {
            return OrderRepository.GetAll(new[] { "DailySale" });
        }

        public IEnumerable<Order> GetByUser(int Id)
        {
            // Matches on PunchedById, so Id here is a user id, not an order id.
            return OrderRepository.GetMany(x => x.PunchedById == Id);
        }

        public IEnumerable<Order> GetByBranchNdailySale(int BranchId, int DailySaleId)
        {
            return OrderRepository.GetMany(x => x.BranchId == BranchId && x.DailySaleId == DailySaleId);
        }

        public Order GetByBranchdailySaleNOrderNumber(int BranchId, int DailySaleId, string OrderNumber)
        {
            // All three values must match; unlike the branch-and-sale lookup, this returns one
            // order rather than a list.
            return OrderRepository.Get(x => x.BranchId == BranchId && x.DailySaleId == DailySaleId && x.OrderNumber == OrderNumber);
        }

        public IEnumerable<Order> GetByDailySaleIds(int[] DailySaleIds)
        {
            // Keeps orders whose DailySaleId appears in the array: ids {3, 5} return the orders of
            // sales 3 and 5, and an empty array matches none.
            return OrderRepository.GetMany(x => DailySaleIds.Contains(x.DailySaleId));
        }

        public Order GetById(int id)
        {
            return OrderRepository.GetById(id);
        }

        public void Create(Order Order)
        {
            OrderRepository.Add(Order);
        }
        public void Update(Order Order)
        {
            OrderRepository.Update(Order);
        }
        public void Delete(Order Order)
        {
            OrderRepository.Delete(Order);
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

    }
}
