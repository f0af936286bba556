/*
 * Undoes MenuTest by dropping the Test column from Menus; Down re-adds it empty, with the same
 * non-Unicode string type.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RevertMenuTest : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Menus", "Test");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Menus", "Test", c => c.String(unicode: false));
        }
    }
}
