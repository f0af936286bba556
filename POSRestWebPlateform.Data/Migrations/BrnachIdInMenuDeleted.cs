/*
 * Removes the BranchId column from Menus.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class BrnachIdInMenuDeleted : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Menus", "BranchId");
        }
        
        public override void Down()
        {
            // The column is re-added as a nullable int, but the dropped values are not restored,
            // so rows come back null.
            AddColumn("dbo.Menus", "BranchId", c => c.Int());
        }
    }
}
