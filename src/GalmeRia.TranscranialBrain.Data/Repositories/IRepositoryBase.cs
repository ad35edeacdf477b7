/*
 * Generic data access behind each repository. GetAll takes an optional row limit, predicate,
 * ordering and included properties and returns a query; the business tests expect a limit of 0 to
 * mean all rows. EntityStateChange defaults to Detached, which BaseBusiness uses after saving.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace GalmeRia.TranscranialBrain.Data.Repositories
{
    public interface IRepositoryBase<T> where T : class, new()
    {
        IQueryable<T> GetAll(int top = 0, Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = null);
        T Get(object id);
        T Get(object id, string includeProperties);
        void Add(T entity);
        T GetFirstOrDefault(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = null);
        void Remove(T entity);
        void Update(T entity);
        void EntityStateChange(T entity, EntityState entityState = EntityState.Detached);
    }
}
