/*
 * Maps the model onto the database. The constructor reads the named connection string from
 * configuration, and each set exposes one table. OnModelCreating ties users to roles through
 * UserRole rows.
 */
using POSRestWebPlateform.Model;
using System.Data.Entity;

namespace POSRestWebPlateform.Data
{
    /// <summary>
    /// The application's database; the connection string of the same name points at MySQL.
    /// </summary>
    public class POSRestWebEntities : DbContext
    {
        public POSRestWebEntities() : base("name=POSRestWebEntities")
        {
        }

        public DbSet<Branch> Branch { get; set; }
        public DbSet<Menu> Menu { get; set; }
        public DbSet<MenuCatagory> MenuCatagory { get; set; }
        public DbSet<Order> Order { get; set; }
        public DbSet<OrderItem> OrderItem { get; set; }
        public DbSet<DailySale> DailySale { get; set; }
        public DbSet<User> User { get; set; }
        public DbSet<Role> Role { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each UserRole row needs both a user and a role, found through UserId and RoleId.
            modelBuilder.Entity<User>().ToTable("User").HasMany(u => u.Roles).WithRequired().HasForeignKey(r => r.UserId);
            modelBuilder.Entity<Role>().ToTable("Role").HasMany(r => r.Users).WithRequired().HasForeignKey(r => r.RoleId);
            // The composite key lets a user hold a given role only once.
            modelBuilder.Entity<UserRole>().ToTable("UserRole").HasKey(r => new { r.UserId, r.RoleId });
        }
    }
}
