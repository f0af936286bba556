/*
 * Hands out one shared POSRestWebEntities context per factory and disposes of it along with the
 * factory.
 */
using POSRestWebPlateform.Data;

namespace POSRestWebPlateform.Data.Infrastructure
{
    public class DbFactory : Disposable, IDbFactory
    {
        POSRestWebEntities dbContext;

        public POSRestWebEntities Init()
        {
            // The context is created on the first call only, and later calls reuse it.
            return dbContext ?? (dbContext = new POSRestWebEntities());
        }

        protected override void DisposeCore()
        {
            if (dbContext != null)
                dbContext.Dispose();
        }
    }
}
