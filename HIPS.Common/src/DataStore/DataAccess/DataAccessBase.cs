using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using HIPS.Base.Schemas;

namespace HIPS.Common.DataStore.DataAccess
{
    /// <summary>
    /// Fills schema objects from the rows stored procedures return. A property is filled when it
    /// carries <see cref="DataBaseInfoAttributes"/> and the row has a column of the same name;
    /// names are matched ignoring case, as SQL Server's own names are.
    /// </summary>
    public class DataAccessBase
    {
        /// <summary>
        /// Reads the first row into the item and closes the reader.
        /// </summary>
        /// <param name="reader">The reader of the procedure's result set.</param>
        /// <param name="item">The object to fill.</param>
        /// <returns>True when a row was read; false when the result set was empty.</returns>
        public static bool PopulateBusinessObject(SqlDataReader reader, object item)
        {
            try
            {
                if (!reader.Read())
                {
                    return false;
                }

                PopulateObject(reader, item);
                return true;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Reads every row into a new object and closes the reader.
        /// </summary>
        /// <typeparam name="T">The schema type of the rows.</typeparam>
        /// <param name="reader">The reader of the procedure's result set.</param>
        /// <returns>One object per row; empty when there were no rows.</returns>
        public static List<T> GetPopulatedBusinessList<T>(SqlDataReader reader) where T : new()
        {
            var list = new List<T>();
            try
            {
                while (reader.Read())
                {
                    var item = new T();
                    PopulateObject(reader, item);
                    list.Add(item);
                }
            }
            finally
            {
                reader.Close();
            }

            return list;
        }

        /// <summary>
        /// Fills the item from the reader's current row, leaving the reader where it is.
        /// </summary>
        /// <param name="reader">The reader, positioned on a row.</param>
        /// <param name="item">The object to fill.</param>
        public static void PopulateObject(IDataRecord reader, object item)
        {
            var columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!columns.ContainsKey(reader.GetName(i)))
                {
                    columns.Add(reader.GetName(i), i);
                }
            }

            foreach (var property in ColumnProperties(item.GetType()))
            {
                int ordinal;
                if (!property.CanWrite || !columns.TryGetValue(property.Name, out ordinal))
                {
                    continue;
                }

                property.SetValue(item, ToPropertyValue(reader.GetValue(ordinal), property.PropertyType), null);
            }
        }

        /// <summary>
        /// Gets the properties of a type that are database columns, each with how it takes part.
        /// A property hidden by one of the same name in a derived type is left out.
        /// </summary>
        /// <param name="type">The schema type.</param>
        /// <returns>The column properties.</returns>
        protected static IEnumerable<PropertyInfo> ColumnProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && ColumnAttribute(p) != null)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First());
        }

        /// <summary>
        /// Gets the column attribute of a property; null when it is not a column.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>The attribute or null.</returns>
        protected static DataBaseInfoAttributes ColumnAttribute(PropertyInfo property)
        {
            return (DataBaseInfoAttributes)Attribute.GetCustomAttribute(property, typeof(DataBaseInfoAttributes), true);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (var t = type; t != null; t = t.BaseType)
            {
                depth++;
            }

            return depth;
        }

        private static object ToPropertyValue(object value, Type propertyType)
        {
            var underlying = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
            if (value == null || value == DBNull.Value)
            {
                return propertyType.IsValueType && Nullable.GetUnderlyingType(propertyType) == null
                    ? Activator.CreateInstance(propertyType)
                    : null;
            }

            if (underlying.IsInstanceOfType(value))
            {
                return value;
            }

            if (underlying.IsEnum)
            {
                return Enum.ToObject(underlying, Convert.ChangeType(value, Enum.GetUnderlyingType(underlying)));
            }

            if (underlying == typeof(Guid))
            {
                return new Guid(value.ToString());
            }

            return Convert.ChangeType(value, underlying);
        }
    }
}
