/*
 * Links menu categories to branches through a new BranchId column, an index on it and a foreign
 * key to Branches.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddBranchInCatagory : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing rows get null.
            AddColumn("dbo.MenuCatagories", "BranchId", c => c.Int());
            CreateIndex("dbo.MenuCatagories", "BranchId");
            AddForeignKey("dbo.MenuCatagories", "BranchId", "dbo.Branches", "Id");
        }
        
        public override void Down()
        {
            // The foreign key must go before its index and column can be dropped.
            DropForeignKey("dbo.MenuCatagories", "BranchId", "dbo.Branches");
            DropIndex("dbo.MenuCatagories", new[] { "BranchId" });
            DropColumn("dbo.MenuCatagories", "BranchId");
        }
    }
}
