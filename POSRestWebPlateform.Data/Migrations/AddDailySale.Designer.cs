namespace POSRestWebPlateform.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class AddDailySale : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddDailySale));

        string IMigrationMetadata.Id
        {
            get { return "202103072112387_Add-DailySale"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
