/*
 * Gives every repository the same data access over one entity set, taken from the factory's
 * context when the repository is built. Add, Update and Delete only stage changes in that context,
 * and nothing reaches the database until the context is saved elsewhere. Reads run at once and
 * return lists. The include overloads add eager-load paths before any filter is applied.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace POSRestWebPlateform.Data.Infrastructure
{
    public interface IRepository<T> where T : class
    {
        void Add(T entity);
        void Update(T entity);
        void Delete(T entity);
        T GetById(int id);
        T Get(Expression<Func<T, bool>> where);
        IEnumerable<T> GetAll();
        IEnumerable<T> GetAll(string[] includes);
        IEnumerable<T> GetMany(Expression<Func<T, bool>> where);
        IEnumerable<T> GetMany(string[] includes, Expression<Func<T, bool>> where);
    }

    /// <summary>
    /// Writes are staged in the context that the factory shares; IUnitOfWork.Commit saves them.
    /// </summary>
    public abstract class RepositoryBase<T> : IRepository<T> where T : class
    {
        private readonly IDbSet<T> dbSet;

        protected POSRestWebEntities DbContext { get; }

        protected RepositoryBase(IDbFactory dbFactory)
        {
            DbContext = dbFactory.Init();
            // The set is fetched once, and every member works on it.
            dbSet = DbContext.Set<T>();
        }

        public virtual void Add(T entity)
        {
            dbSet.Add(entity);
        }

        public virtual void Update(T entity)
        {
            // Attach followed by Modified makes the next save write every column of the entity.
            // Attach throws if another instance with the same key is already tracked.
            dbSet.Attach(entity);
            DbContext.Entry(entity).State = EntityState.Modified;
        }

        public virtual void Delete(T entity)
        {
            dbSet.Remove(entity);
        }

        public virtual T GetById(int id)
        {
            // Find returns an entity the context already tracks without querying the database.
            // Otherwise it queries by key, and it gives null when no row exists.
            return dbSet.Find(id);
        }

        public T Get(Expression<Func<T, bool>> where)
        {
            return dbSet.Where(where).FirstOrDefault();
        }

        public virtual IEnumerable<T> GetAll()
        {
            return dbSet.ToList();
        }

        public virtual IEnumerable<T> GetAll(string[] includes)
        {
            return Include(includes).ToList();
        }

        public virtual IEnumerable<T> GetMany(Expression<Func<T, bool>> where)
        {
            return dbSet.Where(where).ToList();
        }

        public virtual IEnumerable<T> GetMany(string[] includes, Expression<Func<T, bool>> where)
        {
            return Include(includes).Where(where).ToList();
        }

        private IQueryable<T> Include(string[] includes)
        {
            // Aggregate starts from the whole set, so an empty array adds no includes, and
            // {"Order", "Menu"} yields set.Include("Order").Include("Menu"). A null array throws.
            return includes.Aggregate((IQueryable<T>)dbSet, (query, path) => query.Include(path));
        }
    }
}
