/*
 * Contract for orders: lookups by id, by user, by branch and daily sale, by those plus an order
 * number, or by a set of daily-sale ids, plus create, update, delete and Save.
 */
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IOrderService
    {
        IEnumerable<Order> GetAll();
        IEnumerable<Order> GetByUser(int Id);
        IEnumerable<Order> GetByBranchNdailySale(int BranchId, int DailySaleId);
        Order GetByBranchdailySaleNOrderNumber(int BranchId, int DailySaleId, string OrderNumber);
        IEnumerable<Order> GetByDailySaleIds(int[] DailySaleIds);
        Order GetById(int id);
        void Create(Order Order);
        void Update(Order Order);
        void Delete(Order Order);
        void Save();
    }
}
