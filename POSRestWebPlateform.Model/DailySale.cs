/*
 * Records one branch's sales day: opening date and cash, sale amount, an open flag, and closing
 * date and cash, which are nullable.
 */
using System;
using System.Data.Entity.ModelConfiguration;

namespace POSRestWebPlateform.Model
{
    public class DailySale
    {
        public int Id { get; set; }
        public DateTime OpeningDate { get; set; }
        public decimal OpeningCash { get; set; }
        public int BranchId { get; set; }
        public DateTime? ClosingDate { get; set; }
        public decimal? ClosingCash { get; set; }
        public decimal SaleAmount { get; set; }
        public bool  IsOpen { get; set; }
    }
}
