namespace POSRestWebPlateform.Data.Infrastructure
{
    public interface IUnitOfWork
    {
        void Commit();
    }

    /// <summary>
    /// Saves every change staged in the context that the factory shares with the repositories.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private readonly IDbFactory dbFactory;

        public UnitOfWork(IDbFactory dbFactory)
        {
            this.dbFactory = dbFactory;
        }

        public void Commit()
        {
            dbFactory.Init().SaveChanges();
        }
    }
}
