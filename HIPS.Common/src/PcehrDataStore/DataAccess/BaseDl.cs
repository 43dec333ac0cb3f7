using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.Common.PcehrDataStore.DataAccess
{
    /// <summary>
    /// Base of the PcehrDataStore data access classes: runs the stored procedures of the
    /// PcehrDataStore database (connection string "PcehrDataStore") and moves schema objects in and
    /// out of them through their <see cref="DataBaseInfoAttributes"/>.
    /// A command made without a transaction has a connection of its own, which the caller closes;
    /// a command made with a transaction runs on the transaction's connection, which its owner
    /// closes.
    /// </summary>
    public class BaseDl : DataAccessBase
    {
        /// <summary>
        /// The name of the connection string of the PcehrDataStore database.
        /// </summary>
        public const string ConnectionStringName = "PcehrDataStore";

        private SqlCommand command;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDl"/> class.
        /// </summary>
        public BaseDl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDl"/> class for a user.
        /// </summary>
        /// <param name="user">The user the operations run for; recorded with logged events.</param>
        public BaseDl(UserDetails user)
        {
            User = user;
        }

        /// <summary>
        /// Gets or sets the user the operations run for.
        /// </summary>
        public UserDetails User { get; set; }

        /// <summary>
        /// Gets the current command: the last one made by <see cref="GetSqlCommand"/> without a
        /// transaction while its connection is still open, or else a new command on a newly opened
        /// connection, on which a caller can begin a transaction.
        /// </summary>
        protected SqlCommand Command
        {
            get
            {
                if (command == null || command.Connection == null || command.Connection.State != ConnectionState.Open)
                {
                    command = new SqlCommand { Connection = OpenConnection(), CommandType = CommandType.StoredProcedure };
                }

                return command;
            }
        }

        /// <summary>
        /// Makes a command that runs a stored procedure.
        /// </summary>
        /// <param name="storedProcedureName">The procedure, such as hips.AddressGet or [hips].[AddressGet].</param>
        /// <param name="transaction">The transaction to run in; null to run on a new connection of its own.</param>
        /// <returns>The command, its connection open.</returns>
        protected SqlCommand GetSqlCommand(string storedProcedureName, SqlTransaction transaction = null)
        {
            if (transaction != null)
            {
                return new SqlCommand(storedProcedureName, transaction.Connection, transaction) { CommandType = CommandType.StoredProcedure };
            }

            command = new SqlCommand(storedProcedureName, OpenConnection()) { CommandType = CommandType.StoredProcedure };
            return command;
        }

        /// <summary>
        /// Inserts an item through the command's procedure. The columns and caller-supplied keys go
        /// in as parameters; a database-generated key goes in and out as an output parameter. A row
        /// the procedure returns (the stored row) is read back into the item.
        /// </summary>
        /// <typeparam name="T">The schema type.</typeparam>
        /// <param name="item">The item to insert; receives its key.</param>
        /// <param name="command">The command of the insert procedure.</param>
        /// <returns>True when the procedure ran; false when it failed (the failure is logged).</returns>
        protected bool Insert<T>(T item, SqlCommand command)
        {
            return Execute(item, command, true, DatabaseColumnType.PrimaryKey, DatabaseColumnType.PrimaryKeyNoIdentity, DatabaseColumnType.InWhereArray);
        }

        /// <summary>
        /// Updates an item through the command's procedure. The keys and columns go in as
        /// parameters, with the DateModified value the item was read with, so the procedure can
        /// refuse a row changed since. A row the procedure returns is read back into the item.
        /// </summary>
        /// <typeparam name="T">The schema type.</typeparam>
        /// <param name="item">The item to update.</param>
        /// <param name="command">The command of the update procedure.</param>
        /// <returns>True when the procedure ran; false when it failed (the failure is logged).</returns>
        protected bool Update<T>(T item, SqlCommand command)
        {
            var schema = item as BaseSchema;
            if (schema != null)
            {
                command.Parameters.Add(new SqlParameter("@DateModified", SqlDbType.DateTime2) { Value = (object)schema.DateModified ?? DBNull.Value });
            }

            return Execute(item, command, false, DatabaseColumnType.PrimaryKey, DatabaseColumnType.PrimaryKeyNoIdentity, DatabaseColumnType.InWhereArray);
        }

        /// <summary>
        /// Deletes an item through the command's procedure, passing its keys.
        /// </summary>
        /// <typeparam name="T">The schema type.</typeparam>
        /// <param name="item">The item to delete.</param>
        /// <param name="command">The command of the delete procedure.</param>
        /// <returns>True when the procedure ran; false when it failed (the failure is logged).</returns>
        protected bool Delete<T>(T item, SqlCommand command)
        {
            return Execute(item, command, false, DatabaseColumnType.PrimaryKey, DatabaseColumnType.PrimaryKeyNoIdentity);
        }

        /// <summary>
        /// Adds an int parameter; null is sent as a database null.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The value.</param>
        /// <param name="command">The command.</param>
        protected void AddIntParameter(string name, int? value, SqlCommand command)
        {
            command.Parameters.Add(new SqlParameter(name, SqlDbType.Int) { Value = (object)value ?? DBNull.Value });
        }

        /// <summary>
        /// Adds a string parameter; null is sent as a database null.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The value.</param>
        /// <param name="command">The command.</param>
        protected void AddStringParameter(string name, string value, SqlCommand command)
        {
            command.Parameters.Add(new SqlParameter(name, SqlDbType.NVarChar, -1) { Value = (object)value ?? DBNull.Value });
        }

        /// <summary>
        /// Adds a bit parameter.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The value.</param>
        /// <param name="command">The command.</param>
        protected void AddBoolParameter(string name, bool value, SqlCommand command)
        {
            command.Parameters.Add(new SqlParameter(name, SqlDbType.Bit) { Value = value });
        }

        /// <summary>
        /// Adds a date and time parameter; null is sent as a database null.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The value.</param>
        /// <param name="command">The command.</param>
        protected void AddDateParameter(string name, DateTime? value, SqlCommand command)
        {
            command.Parameters.Add(new SqlParameter(name, SqlDbType.DateTime) { Value = (object)value ?? DBNull.Value });
        }

        private static SqlConnection OpenConnection()
        {
            var setting = ConfigurationManager.ConnectionStrings[ConnectionStringName];
            if (setting == null)
            {
                throw new ConfigurationErrorsException(string.Format("The connection string \"{0}\" is not configured.", ConnectionStringName));
            }

            var connection = new SqlConnection(setting.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs a write procedure with the item's columns of the given kinds as parameters, reads a
        /// returned row and the output key back into the item, and closes a connection of the
        /// command's own. With keyIsOutput the database-generated key is an output parameter.
        /// </summary>
        private bool Execute(object item, SqlCommand command, bool keyIsOutput, params DatabaseColumnType[] kinds)
        {
            var outputs = new List<KeyValuePair<PropertyInfo, SqlParameter>>();
            try
            {
                foreach (var property in ColumnProperties(item.GetType()))
                {
                    var kind = ColumnAttribute(property).ColumnType;
                    if (!kinds.Contains(kind))
                    {
                        continue;
                    }

                    var parameter = ToParameter(property, property.GetValue(item, null));
                    if (kind == DatabaseColumnType.PrimaryKey && keyIsOutput)
                    {
                        parameter.SqlDbType = SqlDbType.Int;
                        parameter.Direction = ParameterDirection.InputOutput;
                        outputs.Add(new KeyValuePair<PropertyInfo, SqlParameter>(property, parameter));
                    }

                    command.Parameters.Add(parameter);
                }

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        PopulateObject(reader, item);
                    }
                }

                foreach (var output in outputs)
                {
                    if (output.Value.Value != null && output.Value.Value != DBNull.Value)
                    {
                        output.Key.SetValue(item, Convert.ToInt32(output.Value.Value), null);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(string.Format("{0} failed: {1}", command.CommandText, ex.Message), ex, User, LogMessage.Error);
                return false;
            }
            finally
            {
                if (command.Transaction == null && command.Connection != null)
                {
                    command.Connection.Close();
                }
            }
        }

        private static SqlParameter ToParameter(PropertyInfo property, object value)
        {
            var name = "@" + property.Name;
            if (value == null)
            {
                return new SqlParameter(name, DBNull.Value);
            }

            if (value is DateTime)
            {
                return new SqlParameter(name, SqlDbType.DateTime2) { Value = value };
            }

            if (value is Enum)
            {
                return new SqlParameter(name, Convert.ToInt32(value));
            }

            return new SqlParameter(name, value);
        }
    }
}
