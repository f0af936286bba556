/*
 * Adds a non-Unicode string column named Test to Menus, and Down drops it along with its data.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MenuTest : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Menus", "Test", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Menus", "Test");
        }
    }
}
