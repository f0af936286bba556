/*
 * Filters daily sales by branch and opening date, adding one query to the generic repository. The
 * interface declares the query and the class answers it from the context's DailySale set.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace POSRestWebPlateform.Data.Repositories
{
    public interface IDailySaleRepository : IRepository<DailySale>
    {
        IEnumerable<DailySale> GetByBranchNDateRange(int BranchId, DateTime From, DateTime? To);
    }

    public class DailySaleRepository : RepositoryBase<DailySale>, IDailySaleRepository
    {
        public DailySaleRepository(IDbFactory dbFactory) : base(dbFactory)
        { }    

        public IEnumerable<DailySale> GetByBranchNDateRange(int BranchId, DateTime From, DateTime? To)
        {
            // With a To date, rows from midnight of From up to exactly To match; without one,
            // OpeningDate must equal From, time included. For example, From 10:30 with To null
            // matches only 10:30 rows.
            return DbContext.DailySale.Where(x => x.BranchId == BranchId && (To != null ? (x.OpeningDate >= From.Date && x.OpeningDate <= To) : x.OpeningDate == From));
        }
    }
}
