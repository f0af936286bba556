/*
 * Schema migration that caps string columns on menus, menu categories, orders and order items at
 * fixed nvarchar lengths, with Down restoring them as unbounded, non-null strings. Up and Down
 * alter the same thirteen columns, Down in reverse order.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class OptimzedTable : DbMigration
    {
        /// <summary>
        /// Every altered column gets a maximum length and the nvarchar store type, but no nullable
        /// argument, unlike the nullable: false that Down sets. Existing data must fit the new
        /// limits; for example, a 25-character CustomerPhone exceeds the 20-character cap set here.
        /// </summary>
        public override void Up()
        {
            AlterColumn("dbo.Menus", "Name", c => c.String(maxLength: 150, storeType: "nvarchar"));
            AlterColumn("dbo.Menus", "ImageUrl", c => c.String(maxLength: 500, storeType: "nvarchar"));
            AlterColumn("dbo.MenuCatagories", "Name", c => c.String(maxLength: 150, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "OrderNumber", c => c.String(maxLength: 50, storeType: "nvarchar"));
            // OrderPlateform has the tightest cap in this migration, ten characters.
            AlterColumn("dbo.Orders", "OrderPlateform", c => c.String(maxLength: 10, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "OrderType", c => c.String(maxLength: 50, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "OrderTypeNumber", c => c.String(maxLength: 150, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "DiscountType", c => c.String(maxLength: 20, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "GstType", c => c.String(maxLength: 20, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "CustomerName", c => c.String(maxLength: 150, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "CustomerPhone", c => c.String(maxLength: 20, storeType: "nvarchar"));
            AlterColumn("dbo.Orders", "CustomerAddress", c => c.String(maxLength: 300, storeType: "nvarchar"));
            AlterColumn("dbo.OrderItems", "Comment", c => c.String(maxLength: 300, storeType: "nvarchar"));
        }
        
        /// <summary>
        /// Each column returns to a string with no maximum length and nullable: false. Any row
        /// holding NULL in one of these columns when Down runs conflicts with that NOT NULL
        /// requirement.
        /// </summary>
        public override void Down()
        {
            AlterColumn("dbo.OrderItems", "Comment", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "CustomerAddress", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "CustomerPhone", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "CustomerName", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "GstType", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "DiscountType", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "OrderTypeNumber", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "OrderType", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "OrderPlateform", c => c.String(nullable: false));
            AlterColumn("dbo.Orders", "OrderNumber", c => c.String(nullable: false));
            AlterColumn("dbo.MenuCatagories", "Name", c => c.String(nullable: false));
            AlterColumn("dbo.Menus", "ImageUrl", c => c.String(nullable: false));
            AlterColumn("dbo.Menus", "Name", c => c.String(nullable: false));
        }
    }
}
