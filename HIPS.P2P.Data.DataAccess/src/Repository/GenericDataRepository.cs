/*
 * Wraps one Entity Framework context and the DbSet of a single entity type to list, batch, fetch,
 * add, modify and remove entities; with AutoSave set each change is written at once, otherwise it
 * waits for Save. Modify first walks the detached object graph through the model's metadata,
 * decides which related objects are new and gives them temporary keys, so the whole graph can be
 * attached in one step. Dispose disposes whichever context the repository holds, including one
 * passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Linq.Expressions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public abstract class GenericDataRepository<T> : IGenericDataRepository<T>, IDisposable where T : class
    {
        protected GenericDataRepository(UserBase userContext, bool autoSave = true)
            : this(userContext, autoSave, new DirectoryDbContext(userContext))
        {
        }

        /// <summary>
        /// The set is taken from the given context at once; repositories built on the same context
        /// track their changes together and write them in one SaveChanges call.
        /// </summary>
        protected GenericDataRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext)
        {
            UserContext = userContext;
            DbContext = dbContext;
            DbSet = DbContext.Set<T>();
            AutoSave = autoSave;
        }

        /// <summary>
        /// When true, each Add, Modify and Remove calls Save straight away; when false, changes
        /// collect in the context until Save is called.
        /// </summary>
        public bool AutoSave { get; set; }

        protected UserBase UserContext { get; private set; }
        protected DirectoryDbContext DbContext { get; set; }
        protected DbSet<T> DbSet { get; set; }

        /// <summary>
        /// A null filter returns every row; each navigation expression adds an Include, and ToList
        /// runs the query at once.
        /// </summary>
        public virtual List<T> List(Expression<Func<T, bool>> filter = null,
            params Expression<Func<T, object>>[] navigationProperties)
        {
            IQueryable<T> query = DbSet;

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
        /// Filters, orders by the integer key, then takes at most count rows, so the result is the
        /// first count matches by key; count 0 gives an empty list. The filter is required here,
        /// unlike in List.
        /// </summary>
        public virtual List<T> Batch(Expression<Func<T, bool>> filter, Expression<Func<T, int>> keySelector, int count,
            params Expression<Func<T, object>>[] navigationProperties)
        {
            IQueryable<T> query = DbSet;
            query = query.Where(filter);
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

        /// <summary>
        /// Returns null when nothing matches and throws InvalidOperationException when the filter
        /// matches more than one row.
        /// </summary>
        public virtual T Get(Expression<Func<T, bool>> filter, params Expression<Func<T, object>>[] navigationProperties)
        {
            IQueryable<T> query = DbSet;

            if (null != navigationProperties)
            {
                foreach (var property in navigationProperties)
                {
                    query = query.Include(property);
                }
            }
            return query.SingleOrDefault(filter);
        }

        /// <summary>
        /// DbSet.Add marks the item and each untracked object reachable from it as added, so
        /// related rows already stored are treated as new too unless their state is changed
        /// afterwards, as AreaOfInterestRepository does.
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

        /// <summary>
        /// Attach marks the whole graph unchanged and the item is then flagged modified, so all its
        /// scalar columns are written; objects found to be new are switched to added afterwards.
        /// </summary>
        public virtual void Modify(T item)
        {
            // Related objects not stored yet (their key, or a part of it, unset) are inserted with the item.
            List<object> added = PrepareNewRelatedObjects(item);

            // Preparation has to come before Attach: it skips objects the context already tracks,
            // and without temporary keys several new objects sharing key 0 would clash when
            // attached.
            DbSet.Attach(item);
            DbContext.Entry(item).State = EntityState.Modified;
            foreach (object related in added)
            {
                DbContext.Entry(related).State = EntityState.Added;
            }

            if (AutoSave)
            {
                Save();
            }
        }

        /// <summary>
        /// Finds the detached objects of the model reachable from <paramref name="item"/> whose key, or a part of it, is
        /// unset; gives them temporary keys and makes every foreign key in the graph agree with the object it refers
        /// to, so that the graph can be attached. Returns the objects found; saving them as added gives them their
        /// stored keys.
        /// </summary>
        private List<object> PrepareNewRelatedObjects(object item)
        {
            // Conceptual entity types are keyed by short name and matched to each object's CLR
            // type name, so names must be unique in the model; objects whose type name isn't found
            // are never walked.
            var workspace = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)DbContext).ObjectContext.MetadataWorkspace;
            var types = workspace.GetItems<EntityType>(DataSpace.CSpace).ToDictionary(t => t.Name);
            var graph = new List<object>();
            // Depth-first walk: objects already visited, compared by reference, are skipped, and
            // so are objects the context already tracks other than the item, together with
            // anything reachable only through them.
            var pending = new Stack<object>(new[] { item });
            while (pending.Count > 0)
            {
                object entity = pending.Pop();
                if (graph.Any(e => ReferenceEquals(e, entity)) || (entity != item && DbContext.Entry(entity).State != EntityState.Detached))
                {
                    continue;
                }

                graph.Add(entity);
                foreach (NavigationProperty navigation in types[entity.GetType().Name].NavigationProperties)
                {
                    foreach (object related in Related(entity, navigation).Where(r => types.ContainsKey(r.GetType().Name)))
                    {
                        pending.Push(related);
                    }
                }
            }

            // An object with a key of its own is new while that key is unset, unless a stored object of the same stored
            // parent holds the same values (the parent's list given again); a new one gets a temporary key.
            var temporaryKey = 0;
            // Only single-key objects whose key equals a boxed int 0 count as new here; a key of
            // another type, such as a long 0, doesn't match.
            var added = graph.Where(e => e != item && types[e.GetType().Name].KeyMembers.Count == 1 && Equals(Value(e, types[e.GetType().Name].KeyMembers[0].Name), 0)).ToList();
            // A separate context reads the stored rows, so nothing loaded for the comparison
            // becomes tracked by the repository's own context.
            using (var store = new DirectoryDbContext(UserContext))
            {
                foreach (object parent in graph.Where(e => !added.Contains(e)))
                {
                    foreach (NavigationProperty navigation in types[parent.GetType().Name].NavigationProperties.Where(n => n.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicity.Many))
                    {
                        List<object> stored = null;
                        foreach (object child in Related(parent, navigation).Where(added.Contains))
                        {
                            EntityType type = types[child.GetType().Name];
                            // Stored children are read once per parent and navigation, and only
                            // when a new child is found there; a parent missing from the store
                            // gives an empty list.
                            if (stored == null)
                            {
                                object storedParent = store.Set(parent.GetType()).Find(types[parent.GetType().Name].KeyMembers.Select(k => Value(parent, k.Name)).ToArray());
                                stored = storedParent == null ? new List<object>() : ((System.Collections.IEnumerable)store.Entry(storedParent).Collection(navigation.Name).Query()).Cast<object>().ToList();
                            }

                            // A new child matches a stored one when every property agrees except
                            // keys, those declared on ModelBase and foreign keys of this
                            // relationship. Example: a stored child with Id 5 and a new child with
                            // Id 0 and the same other values; the new one takes Id 5 and leaves
                            // the added list, so it is attached as that stored row.
                            object same = stored.FirstOrDefault(s => type.Properties.Where(p => !type.KeyMembers.Contains(p) && typeof(ModelBase).GetProperty(p.Name) == null && !IsForeignKeyTo(type, navigation, p))
                                .All(p => Equals(Value(s, p.Name), Value(child, p.Name))));
                            if (same != null)
                            {
                                child.GetType().GetProperty(type.KeyMembers[0].Name).SetValue(child, Value(same, type.KeyMembers[0].Name));
                                added.Remove(child);
                            }
                        }
                    }
                }
            }

            foreach (object entity in added)
            {
                // New objects get keys -1, -2 and so on, so no two of them share a key when the
                // graph is attached.
                entity.GetType().GetProperty(types[entity.GetType().Name].KeyMembers[0].Name).SetValue(entity, --temporaryKey);
            }

            // After the temporary keys are set, each referential constraint copies the principal's
            // key into the dependent's foreign key, whichever end the walk reached first. Example:
            // a stored parent with Id 7 sets its new child's foreign key to 7; a new parent keyed
            // -1 gives its children -1.
            foreach (object entity in graph)
            {
                foreach (NavigationProperty navigation in types[entity.GetType().Name].NavigationProperties)
                {
                    ReferentialConstraint constraint = ((AssociationType)navigation.RelationshipType).Constraint;
                    if (constraint == null)
                    {
                        continue;
                    }

                    foreach (object related in Related(entity, navigation))
                    {
                        bool principal = constraint.FromRole.Name == navigation.FromEndMember.Name;
                        object from = principal ? entity : related, to = principal ? related : entity;
                        for (var i = 0; i < constraint.FromProperties.Count; i++)
                        {
                            to.GetType().GetProperty(constraint.ToProperties[i].Name).SetValue(to, Value(from, constraint.FromProperties[i].Name));
                        }
                    }
                }
            }

            // An object keyed by the objects it links is new when one of them is, or when the store lacks its key.
            using (var store = new DirectoryDbContext(UserContext))
            {
                // Example: a link keyed (7, -2) refers to a new object and is added; one keyed (7,
                // 3) is added only when Find returns null.
                foreach (object entity in graph.Where(e => e != item && types[e.GetType().Name].KeyMembers.Count > 1))
                {
                    object[] key = types[entity.GetType().Name].KeyMembers.Select(k => Value(entity, k.Name)).ToArray();
                    if (key.Any(k => Equals(k, 0) || (k is int && (int)k < 0)) || store.Set(entity.GetType()).Find(key) == null)
                    {
                        added.Add(entity);
                    }
                }
            }

            return added;
        }

        /// <summary>
        /// Tells whether <paramref name="property"/> of the dependent type is a foreign key of the navigation's
        /// relationship.
        /// </summary>
        private static bool IsForeignKeyTo(EntityType dependent, NavigationProperty navigation, EdmProperty property)
        {
            // Compares by name against the dependent properties of the relationship's constraint;
            // a relationship with no constraint never matches.
            ReferentialConstraint constraint = ((AssociationType)navigation.RelationshipType).Constraint;
            return constraint != null && constraint.ToProperties.Any(p => p.Name == property.Name);
        }

        /// <summary>
        /// Gives the members of a collection navigation, or the single referenced object, as a list
        /// with nulls dropped; a null reference gives an empty list.
        /// </summary>
        private static IEnumerable<object> Related(object entity, NavigationProperty navigation)
        {
            object value = Value(entity, navigation.Name);
            var many = value as System.Collections.IEnumerable;
            return (many != null ? many.Cast<object>() : new[] { value }).Where(r => r != null).ToList();
        }

        /// <summary>
        /// Reads a public property by reflection; a name with no such property makes GetProperty
        /// return null and this call throw NullReferenceException.
        /// </summary>
        private static object Value(object entity, string property)
        {
            return entity.GetType().GetProperty(property).GetValue(entity);
        }

        public virtual void Remove(T item)
        {
            // DbSet.Remove needs a tracked entity, so a detached item is attached first and the
            // delete then runs on its key.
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

        public void Dispose()
        {
            // Setting the field to null makes a second call do nothing.
            if (null != DbContext)
            {
                DbContext.Dispose();
                DbContext = null;
            }
        }
    }
}
