using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// A table adapter of the harness's typed data sets: runs its queries on a data store and
    /// fills a table of the set with the rows they return.
    /// </summary>
    /// <typeparam name="TTable">The table the adapter fills.</typeparam>
    public abstract class TableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        private readonly string connectionString;
        private readonly string[] commandTexts;
        private SqlCommand[] commandCollection;

        /// <summary>
        /// Makes an adapter whose first query reads the whole table; further queries read parts
        /// of it.
        /// </summary>
        /// <param name="connectionString">The connection string of the data store.</param>
        /// <param name="commandTexts">The queries, the one that reads the whole table first.</param>
        protected TableAdapter(string connectionString, params string[] commandTexts)
        {
            this.connectionString = connectionString;
            this.commandTexts = commandTexts;
            ClearBeforeFill = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the table is emptied before it is filled.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// Gets the commands of the adapter's queries, in the order they were given.
        /// </summary>
        protected SqlCommand[] CommandCollection
        {
            get
            {
                if (commandCollection == null)
                {
                    commandCollection = new SqlCommand[commandTexts.Length];
                    for (int i = 0; i < commandTexts.Length; i++)
                    {
                        commandCollection[i] = new SqlCommand(commandTexts[i], new SqlConnection(connectionString));
                    }
                }
                return commandCollection;
            }
        }

        /// <summary>
        /// Fills the table with the rows of the first query.
        /// </summary>
        /// <param name="table">The table to fill.</param>
        /// <returns>The number of rows read.</returns>
        public int Fill(TTable table)
        {
            return Fill(table, CommandCollection[0]);
        }

        /// <summary>
        /// Gets a new table filled with the rows of the first query.
        /// </summary>
        /// <returns>The table.</returns>
        public TTable GetData()
        {
            var table = new TTable();
            Fill(table);
            return table;
        }

        /// <summary>
        /// Fills the table with the rows of one of the adapter's commands.
        /// </summary>
        /// <param name="table">The table to fill.</param>
        /// <param name="command">The command, its parameters set.</param>
        /// <returns>The number of rows read.</returns>
        protected int Fill(TTable table, SqlCommand command)
        {
            if (ClearBeforeFill)
            {
                table.Clear();
            }
            using (var adapter = new SqlDataAdapter(command))
            {
                return adapter.Fill(table);
            }
        }
    }
}
