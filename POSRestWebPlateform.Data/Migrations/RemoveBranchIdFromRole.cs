/*
 * Drops the BranchId column from the Role table.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RemoveBranchIdFromRole : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Role", "BranchId");
        }
        
        public override void Down()
        {
            // The column is re-added as a non-nullable int, but the dropped values are not brought
            // back.
            AddColumn("dbo.Role", "BranchId", c => c.Int(nullable: false));
        }
    }
}
