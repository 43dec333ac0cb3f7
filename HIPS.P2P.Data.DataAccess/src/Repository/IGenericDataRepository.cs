using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    /// <summary>
    /// Data operations shared by every repository over one entity set of the directory context.
    /// </summary>
    public interface IGenericDataRepository<T> where T : class
    {
        /// <summary>
        /// When true, every Add, Modify and Remove is written at once; when false, the caller must
        /// call Save.
        /// </summary>
        bool AutoSave { get; set; }

        List<T> List(Expression<Func<T, bool>> filter = null, params Expression<Func<T, object>>[] navigationProperties);

        List<T> Batch(Expression<Func<T, bool>> filter, Expression<Func<T, int>> keySelector, int count, params Expression<Func<T, object>>[] navigationProperties);

        T Get(Expression<Func<T, bool>> filter, params Expression<Func<T, object>>[] navigationProperties);

        void Add(T item);

        void Modify(T item);

        void Remove(T item);

        void Save();
    }
}
