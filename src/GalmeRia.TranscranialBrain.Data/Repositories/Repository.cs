/*
 * Generic EF Core repository that reads through deferred, untracked queries and stages adds,
 * updates and removes on a DbSet. Reads return detached entities, so edits to them persist only
 * after passing them to Update and then saving the context.
 */
using GalmeRia.TranscranialBrain.Data.DataContext;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace GalmeRia.TranscranialBrain.Data.Repositories
{
    public class Repository<T> : IRepositoryBase<T> where T : class,new()
    {
        internal readonly TranscranialBrainContext _context;
        internal DbSet<T> _dbSet;
        public Repository(TranscranialBrainContext context)
        {
            _context = context;
            _dbSet = context.Set<T>();
        }

        /// <summary>
        /// Applies the filter, then includes, then ordering, then Take, and returns an untracked
        /// query that runs only when enumerated; a top of 0 or less means no limit.
        /// </summary>
        public IQueryable<T> GetAll(int top=0, Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = null)
        {
            IQueryable<T> query = _dbSet;

            if (filter != null)
            {
                query = query.Where(filter);
            }
            if (!string.IsNullOrWhiteSpace(includeProperties))
            {
                // Names may be separated by commas or semicolons, so "Patient;Device" adds two
                // Includes, and empty pieces are dropped.
                foreach (var includeProperty in includeProperties.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    query = query.Include(includeProperty);
                }
            }
            if (orderBy != null)
            {
                query = orderBy(query);
            }
            if (top > 0)
            {
                query = query.Take(top);
            }
            return query.AsNoTracking();
        }

        public T Get(object id)
        {
            return Get(id, null);
        }
        public T Get(object id, string includeProperties)
        {
            // Find looks in the context's tracked entities before querying the database; a missing
            // id returns null and skips loading.
            T entity = _dbSet.Find(id);
            if (entity != null)
            {
                if (!string.IsNullOrEmpty(includeProperties))
                {
                    foreach (var includeProperty in includeProperties.Split(new string[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Each name must be a reference navigation on T; it is loaded explicitly
                        // while the entity is still tracked.
                        _context.Entry(entity).Reference(includeProperty).Load();
                    }
                }
                // Detaching here matches the untracked results that GetAll returns.
                EntityStateChange(entity, EntityState.Detached);
            }
            return entity;
        }

        public void Add(T entity)
        {
            _dbSet.Add(entity);
        }

        public T GetFirstOrDefault(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = null)
        {        
            // No top is passed; FirstOrDefault limits the query itself, and the result is
            // untracked.
            return GetAll(0,filter, orderBy, includeProperties).FirstOrDefault();
        }

        public void Remove(T entity)
        {
            _dbSet.Remove(entity);
        }

        public void Update(T entity)
        {
            _dbSet.Update(entity);
        }

        public void EntityStateChange(T entity, EntityState entityState = EntityState.Detached)
        {
            _context.Entry(entity).State = entityState;
        }

    }
}
