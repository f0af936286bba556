namespace POSRestWebPlateform.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class OptimzedTable : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(OptimzedTable));
        
        string IMigrationMetadata.Id
        {
            get { return "202102242014580_OptimzedTable"; }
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
