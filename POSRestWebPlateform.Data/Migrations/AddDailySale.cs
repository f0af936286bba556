/*
 * Creates the DailySales table, which holds per-day sales totals, and drops it on revert.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddDailySale : DbMigration
    {
        public override void Up()
        {
            // Id is an auto-increment primary key. Date and End have precision 0, so they store
            // whole seconds. The money columns are decimal(18,2), which allows up to 16 digits
            // before the point and 2 after. End and TotalBill are the only nullable columns.
            CreateTable(
                "dbo.DailySales",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false, precision: 0),
                        Sales = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Deficit = c.Int(nullable: false),
                        End = c.DateTime(precision: 0),
                        TotalBill = c.Decimal(precision: 18, scale: 2),
                        TotalIncome = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Status = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Drops the table together with all its rows.
            DropTable("dbo.DailySales");
        }
    }
}
