/*
 * Changes no schema; applying or reverting it only adds or removes its migration history row.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddDailySaleModelInOrder : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
