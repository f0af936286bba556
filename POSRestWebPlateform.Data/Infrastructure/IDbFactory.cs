/*
 * Lets callers obtain the application's database context through Init, and can be disposed.
 */
namespace POSRestWebPlateform.Data.Infrastructure
{
    public interface IDbFactory : System.IDisposable
    {
        POSRestWebEntities Init();
    }
}
