/*
 * Contract for daily-sale records: lookups by id, by branch and one date, or by branch and a range
 * whose end may be null, plus create, update, delete and Save.
 */
using POSRestWebPlateform.Model;
using System;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IDailySaleService
    {
        IEnumerable<DailySale> GetAll();
        DailySale GetByBranchNDate(int BranchId, DateTime Date);
        IEnumerable<DailySale> GetByBranchNDateRange(int BranchId, DateTime From, DateTime? To);
        DailySale GetById(int id);
        void Create(DailySale DailySale);
        void Update(DailySale DailySale);
        void Delete(DailySale DailySale);
        void Save();
    }
}
