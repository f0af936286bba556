/*
 * Wraps the daily-sale repository for reads, creates, updates and deletes, each passed straight
 * through, while Save alone commits through the injected unit of work. Callers stage their changes
 * first and then call Save.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public class DailySaleService : IDailySaleService
    {
        private readonly IDailySaleRepository DailySaleRepository;
        private readonly IUnitOfWork unitOfWork;
        public DailySaleService(IDailySaleRepository DailySaleRepository, IUnitOfWork unitOfWork)
        {
            this.DailySaleRepository = DailySaleRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<DailySale> GetAll()
        {
            return DailySaleRepository.GetAll();
        }

        public DailySale GetByBranchNDate(int BranchId, DateTime Date)
        {
            // Compares OpeningDate with ==, so the time part must match too: a Date of midnight
            // matches only a sale whose OpeningDate is stored at exactly midnight on that day.
            return DailySaleRepository.Get(x => x.BranchId == BranchId && x.OpeningDate == Date);
        }

        public IEnumerable<DailySale> GetByBranchNDateRange(int BranchId, DateTime From, DateTime? To)
        {
            // To is nullable and is handed on unchanged, so the repository decides how an open end
            // is treated.
            return DailySaleRepository.GetByBranchNDateRange(BranchId, From, To);
        }

        public DailySale GetById(int id)
        {
            return DailySaleRepository.GetById(id);
        }

        public void Create(DailySale DailySale)
        {
            DailySaleRepository.Add(DailySale);
        }
        public void Update(DailySale DailySale)
        {
            DailySaleRepository.Update(DailySale);
        }
        public void Delete(DailySale DailySale)
        {
            DailySaleRepository.Delete(DailySale);
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

    }
}
