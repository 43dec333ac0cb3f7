using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    /// <summary>
    /// Base repository over one entity set of a DirectoryDbContext. Disposing it disposes the
    /// context, including one passed in by the caller.
    /// </summary>
    public abstract class GenericDataRepository<T> : IGenericDataRepository<T>, IDisposable where T : class
    {
        /// <summary>
        /// Creates a private context for the user, so its changes are not shared with other
        /// repositories.
        /// </summary>
        protected GenericDataRepository(UserBase userContext, bool autoSave = true)
            : this(userContext, autoSave, new DirectoryDbContext(userContext))
        {
        }

        /// <summary>
        /// Passing one context to several repositories lets them take part in a single SaveChanges
        /// when AutoSave is false.
        /// </summary>
        protected GenericDataRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext)
        {
            UserContext = userContext;
            DbContext = dbContext;
            DbSet = DbContext.Set<T>();
            AutoSave = autoSave;
        }

        /// <summary>
        /// When true, every Add, Modify and Remove is written at once; when false, the caller must
        /// call Save.
        /// </summary>
        public bool AutoSave { get; set; }

        protected UserBase UserContext { get; private set; }
        protected DirectoryDbContext DbContext { get; set; }
        protected DbSet<T> DbSet { get; set; }

        public virtual List<T> List(Expression<Func<T, bool>> filter = null,
            params Expression<Func<T, object>>[] navigationProperties)
        {
            IQueryable<T> query = DbSet;
            query.AsNoTracking();

            #region apply options

            if (filter != null)
            {
                query = query.Where(filter);
            }

            #endregion

            if (null != navigationProperties)
            {
                foreach (var property in navigationProperties)
                {
                    query = query.Include(property);
                }
            }
            return query.ToList();
        }

        /// <summary>
        /// Returns at most count rows matching filter, in ascending key order. The filter must not
        /// be null.
        /// </summary>
        public virtual List<T> Batch(Expression<Func<T, bool>> filter, Expression<Func<T, int>> keySelector, int count,
            params Expression<Func<T, object>>[] navigationProperties)
        {
            IQueryable<T> query = DbSet;
            query = query.Where(filter);
            // Ordering comes before Take so each batch picks the lowest keys, not an arbitrary
            // set.
            query = query.OrderBy(keySelector);
            query = query.Take(count);
            if (null != navigationProperties)
            {
                foreach (var property in navigationProperties)
                {
                    query = query.Include(property);
                }
            }
            return query.ToList();
        }

        public virtual T Get(Expression<Func<T, bool>> filter, params Expression<Func<T, object>>[] navigationProperties)
        {
            IQueryable<T> query = DbSet;
            query.AsNoTracking();

            if (null != navigationProperties)
            {
                foreach (var property in navigationProperties)
                {
                    query = query.Include(property);
                }
            }
            // Throws if more than one row matches; returns null if none does.
            return query.SingleOrDefault(filter);
        }

        /// <summary>
        /// Marks the item and every reachable new related object as Added, so existing related
        /// entities would be inserted again.
        /// </summary>
        public virtual void Add(T item)
        {
            DbSet.Add(item);
            DbContext.Entry(item).State = EntityState.Added;
            if (AutoSave)
            {
                Save();
            }
        }

        public virtual void Modify(T item)
        {
            // Attach, then Modified, writes every scalar column on save, so a partly filled item
            // overwrites stored values.
            DbSet.Attach(item);
            DbContext.Entry(item).State = EntityState.Modified;
            if (AutoSave)
            {
                Save();
            }
        }

        public virtual void Remove(T item)
        {
            // Attaching first lets a detached item, such as one read from another context, be
            // deleted; Remove throws on detached entities.
            if (DbContext.Entry(item).State == EntityState.Detached)
            {
                DbSet.Attach(item);
            }
            DbSet.Remove(item);
            if (AutoSave)
            {
                Save();
            }
        }

        public virtual void Save()
        {
            DbContext.SaveChanges();
        }

        /// <summary>
        /// Setting the context to null lets Dispose be called more than once; later data calls on
        /// this repository then fail.
        /// </summary>
        public void Dispose()
        {
            if (null != DbContext)
            {
                DbContext.Dispose();
                DbContext = null;
            }
        }
    }
}
