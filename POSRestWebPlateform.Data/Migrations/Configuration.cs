/*
 * Sets up migrations for POSRestWebEntities on MySQL. Schema changes come only from explicit
 * migration classes, and the MySQL generator produces the SQL.
 */
namespace POSRestWebPlateform.Data.Migrations
{
    using MySql.Data.Entity;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<POSRestWebEntities>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            SetSqlGenerator("MySql.Data.MySqlClient", new MySqlMigrationSqlGenerator());
        }

        protected override void Seed(POSRestWebEntities context)
        {
        }
    }
}
