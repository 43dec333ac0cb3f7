// Stand-in for SQL Server: one client connection, speaking TDS to SqlClient and running its requests on PostgreSQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    /// <summary>
    /// Serves one TDS connection: PRELOGIN (no encryption), LOGIN7 (the SQL login becomes the
    /// PostgreSQL login, the Initial Catalog the PostgreSQL database), SQL batches, RPC requests
    /// (stored procedures and sp_executesql) and transaction manager requests, each on the one
    /// PostgreSQL connection of this session.
    /// </summary>
    public sealed class TdsSession
    {
        private const int SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        private const int SelectCommand = 0xC1, UpdateCommand = 0xC5;

        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly string postgres;
        private int packetSize = 4096;
        private NpgsqlConnection db;
        private NpgsqlTransaction transaction;
        private long transactionId;

        public TdsSession(TcpClient client, string postgres)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.postgres = postgres;
        }

        /// <summary>Reads and answers requests until the client closes the connection.</summary>
        public void Run()
        {
            try
            {
                int type, status;
                for (var message = Read(out type, out status); message != null; message = Read(out type, out status))
                {
                    var response = new TdsWriter();
                    if ((status & 0x18) != 0 && transaction != null && (status & 0x10) == 0)
                    {
                        // RESETCONNECTION of a pooled connection: an open transaction ends.
                        transaction.Rollback();
                        transaction = null;
                    }

                    if ((status & 0x18) != 0) response.EnvChange(18, new byte[0], new byte[0]);
                    var keepOpen = Handle(type, new TdsReader(message), response);
                    Send(response.ToArray());
                    if (!keepOpen) break;
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SQL Server stand-in session failed: " + e);
            }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
            }
        }

        private bool Handle(int type, TdsReader request, TdsWriter response)
        {
            switch (type)
            {
                // The PRELOGIN body from the client is never read, so the client always gets the
                // same reply whatever it asks for. SQL Server builds its reply from its own
                // settings and the client's options, and it can offer TLS here.
                case PreLogin:
                    // VERSION 11.0, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, MARS off.
                    response.Bytes(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 11, 0, 0x0C, 0x38, 0, 0, 2, 0, 0 });
                    return true;
                case Login7:
                    return Login(request, response);
                case SqlBatch:
                    request.SkipHeaders();
                    var batch = request.Rest();
                    var affected = Guarded(response, TdsWriter.Done, null, part =>
                    {
                        Dictionary<string, string> names;
                        var sql = SqlTranslator.Translate(batch, p => null, out names);
                        return Execute(part, sql, new NpgsqlParameter[0], names, TdsWriter.Done);
                    });
                    if (affected != null) response.DoneToken(TdsWriter.Done, affected >= 0 ? TdsWriter.DoneCount : 0, UpdateCommand, Math.Max(0, affected.Value));
                    return true;
                case Rpc:
                    request.SkipHeaders();
                    while (!request.AtEnd) CallProcedure(request, response);
                    return true;
                case TransactionManager:
                    request.SkipHeaders();
                    if (Guarded(response, TdsWriter.Done, null, part => { ManageTransaction(request, part); return 0; }, false) != null)
                        response.DoneToken(TdsWriter.Done, TdsWriter.DoneFinal, 0, 0);
                    return true;
                // An attention signal gets a DONE with the attention bit and cancels nothing. A
                // request here runs to its end before the next packet is read. SQL Server stops
                // the running request before it acknowledges.
                case Attention:
                    response.DoneToken(TdsWriter.Done, TdsWriter.DoneAttention, 0, 0);
                    return true;
                // Message types not handled above are answered with error 50000 and are not
                // processed. SQL Server would serve them.
                default:
                    response.Error(50000, 16, "The SQL Server stand-in does not support TDS message type " + type + ".", null);
                    response.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0, 0);
                    return true;
            }
        }

        /// <summary>LOGIN7: opens the PostgreSQL connection for the login's user, password and database.</summary>
        private bool Login(TdsReader request, TdsWriter response)
        {
            request.Int32();
            request.Int32();
            var size = request.Int32();
            var user = Encoding.Unicode.GetString(request.Field(40));
            var password = Encoding.Unicode.GetString(request.Field(44).Select(b => (byte)(((b ^ 0xA5) >> 4) | (((b ^ 0xA5) << 4) & 0xF0))).ToArray());
            var database = Encoding.Unicode.GetString(request.Field(68));
            try
            {
                var builder = new NpgsqlConnectionStringBuilder(postgres)
                {
                    Database = database.Length > 0 ? database : "postgres",
                    Username = user,
                    Password = password,
                    ApplicationName = "SqlServer stand-in"
                };
                db = new NpgsqlConnection(builder.ConnectionString);
                db.Open();
            }
            catch (Exception e)
            {
                // When PostgreSQL refuses the connection, the error is 18456 with PostgreSQL's own
                // message appended. Returning false ends Run's loop, so the session closes after
                // this reply.
                response.Error(18456, 14, "Login failed for user '" + user + "'. " + e.Message, null);
                response.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0, 0);
                return false;
            }

            response.EnvChange(1, database, "master");
            response.EnvChange(7, TdsWriter.Collation, new byte[0]);
            response.EnvChange(2, "us_english", "");
            response.Token(0xAD, w =>
            {
                w.Byte(1);
                w.Bytes(new byte[] { 0x74, 0, 0, 4 });
                w.BVarChar("Microsoft SQL Server");
                w.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            });
            var old = packetSize;
            // A requested packet size below 512 or above 32767 falls back to 4096. It is not
            // negotiated any further.
            packetSize = size >= 512 && size <= 32767 ? size : 4096;
            response.EnvChange(4, packetSize.ToString(), old.ToString());
            response.DoneToken(TdsWriter.Done, TdsWriter.DoneFinal, 0, 0);
            return true;
        }

        /// <summary>One RPC of the request: sp_executesql, or a stored procedure run as a PostgreSQL function.</summary>
        private void CallProcedure(TdsReader request, TdsWriter response)
        {
            var nameLength = request.UInt16();
            var procedureId = nameLength == 0xFFFF ? request.UInt16() : 0;
            var name = nameLength == 0xFFFF ? "sp_" + procedureId : request.Unicode(nameLength);
            request.UInt16();
            var parameters = new List<RpcParameter>();
            while (!request.AtEnd && request.Peek != 0x80 && request.Peek != 0xFF && request.Peek != 0xFE) parameters.Add(request.Parameter());
            var more = !request.AtEnd;
            if (more) request.Byte();

            var returnStatus = 0;
            var outputs = new List<object>();
            var result = Guarded(response, TdsWriter.DoneProc, name, part =>
            {
                if (procedureId == 10 || string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    var values = new List<NpgsqlParameter>();
                    foreach (var parameter in parameters.Skip(2))
                    {
                        var npgsqlName = "p" + values.Count;
                        names[parameter.Name.StartsWith("@") ? parameter.Name : "@" + parameter.Name] = "@" + npgsqlName;
                        values.Add(new NpgsqlParameter(npgsqlName, parameter.DbType) { Value = parameter.Value });
                    }

                    Dictionary<string, string> spellings;
                    var sql = SqlTranslator.Translate((string)parameters[0].Value, p => names.TryGetValue(p, out var mapped) ? mapped : null, out spellings);
                    var affected = Execute(part, sql, values.ToArray(), spellings, TdsWriter.DoneInProc);
                    if (affected >= 0) part.DoneToken(TdsWriter.DoneInProc, TdsWriter.DoneMore | TdsWriter.DoneCount, UpdateCommand, affected);
                }
                else if (procedureId == 0 && !name.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
                {
                    returnStatus = CallFunction(part, name, parameters, outputs);
                }
                else if (procedureId != 0)
                {
                    // Any system procedure given by number, other than 10, fails here. SQL Server
                    // would run it.
                    throw new NotSupportedException("The SQL Server stand-in does not run system procedure " + procedureId + ".");
                }

                return 0;
            });

            if (result == null)
            {
                response.DoneToken(TdsWriter.DoneProc, TdsWriter.DoneError | (more ? TdsWriter.DoneMore : 0), 0, 0);
                return;
            }

            response.Byte(0x79);
            response.Int32(returnStatus);
            for (int i = 0, k = 0; i < parameters.Count; i++)
            {
                if (!parameters[i].Output) continue;
                var value = k < outputs.Count ? outputs[k++] : DBNull.Value;
                var column = TdsColumn.For(parameters[i].Name, value is DBNull ? typeof(string) : value.GetType(), "", new[] { new[] { value } }, 0);
                response.ReturnValue(i, parameters[i].Name, column, value);
            }

            response.DoneToken(TdsWriter.DoneProc, more ? TdsWriter.DoneMore : TdsWriter.DoneFinal, 0, 0);
        }

        /// <summary>
        /// Runs stored procedure schema.Name as "select * from schema.name(p_param => value, ...)"
        /// (see README.md for the naming rules). Returns the return status.
        /// </summary>
        private int CallFunction(TdsWriter part, string procedure, List<RpcParameter> parameters, List<object> outputs)
        {
            string schema, function;
            var quoted = SqlTranslator.ProcedureName(procedure, out schema, out function);
            string returnType = null;
            var inputs = new HashSet<string>();
            using (var lookup = new NpgsqlCommand(
                "select format_type(p.prorettype, null), coalesce(p.proargnames, '{}'), coalesce(p.proargmodes::text[], '{}') " +
                "from pg_proc p join pg_namespace n on n.oid = p.pronamespace " +
                "where p.proname = @function and (n.nspname = @schema or (@schema is null and pg_function_is_visible(p.oid)))", db, transaction))
            {
                lookup.Parameters.AddWithValue("function", function);
                lookup.Parameters.AddWithValue("schema", NpgsqlDbType.Text, (object)schema ?? DBNull.Value);
                using (var reader = lookup.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        returnType = reader.GetString(0);
                        var names = (string[])reader.GetValue(1);
                        var modes = (string[])reader.GetValue(2);
                        for (var i = 0; i < names.Length; i++)
                        {
                            if (modes.Length == 0 || modes[i] == "i" || modes[i] == "b" || modes[i] == "v") inputs.Add(names[i]);
                        }
                    }
                }
            }

            if (returnType == null) throw new StandInException(2812, "Could not find stored procedure '" + procedure + "'.");

            var sql = new StringBuilder("select * from " + quoted + "(");
            var command = new NpgsqlCommand { Connection = db, Transaction = transaction };
            foreach (var parameter in parameters)
            {
                var argument = ArgumentName(parameter.Name);
                if (!inputs.Contains(argument))
                {
                    if (parameter.Output) continue;
                    throw new StandInException(8145, parameter.Name + " is not a parameter for procedure " + procedure + ".");
                }

                sql.Append(command.Parameters.Count == 0 ? "" : ", ").Append(argument).Append(" => @p").Append(command.Parameters.Count);
                command.Parameters.Add(new NpgsqlParameter("p" + command.Parameters.Count, NpgsqlDbType.Unknown) { Value = parameter.Text() });
            }

            command.CommandText = sql.Append(")").ToString();
            using (command)
            {
                if (returnType == "void")
                {
                    command.ExecuteNonQuery();
                    outputs.AddRange(parameters.Where(p => p.Output).Select(p => (object)DBNull.Value));
                    return 0;
                }

                using (var reader = command.ExecuteReader())
                {
                    var rows = ReadRows(reader);
                    var columns = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetName(i).ToLowerInvariant()).ToList();
                    Func<string, int> find = n => columns.FindIndex(c => c == n || "p_" + c == n);
                    foreach (var parameter in parameters.Where(p => p.Output))
                    {
                        var index = find(ArgumentName(parameter.Name));
                        outputs.Add(index >= 0 && rows.Count > 0 ? rows[0][index] : DBNull.Value);
                    }

                    var returnIndex = find("p_return_value");
                    var hidden = new HashSet<int>(parameters.Where(p => p.Output).Select(p => find(ArgumentName(p.Name))).Concat(new[] { returnIndex }));
                    var visible = Enumerable.Range(0, reader.FieldCount).Where(i => !hidden.Contains(i)).ToList();
                    if (visible.Count > 0)
                    {
                        var projected = rows.Select(r => visible.Select(i => r[i]).ToArray()).ToList();
                        part.ResultSet(visible.Select((i, k) => TdsColumn.For(reader.GetName(i), reader.GetFieldType(i), reader.GetDataTypeName(i), projected, k)).ToList(), projected);
                    }

                    // The rows a function returns are the rows the procedure affected (README.md).
                    part.DoneToken(TdsWriter.DoneInProc, TdsWriter.DoneMore | TdsWriter.DoneCount, UpdateCommand, rows.Count);

                    return returnIndex >= 0 && rows.Count > 0 && !(rows[0][returnIndex] is DBNull) ? Convert.ToInt32(rows[0][returnIndex]) : 0;
                }
            }
        }

        /// <summary>@AddressId becomes p_addressid.</summary>
        private static string ArgumentName(string parameter)
        {
            return "p_" + parameter.TrimStart('@').ToLowerInvariant();
        }

        /// <summary>Runs translated SQL; sends each result set with a DONE; returns the rows changed (-1: none).</summary>
        private long Execute(TdsWriter part, string sql, NpgsqlParameter[] parameters, Dictionary<string, string> names, byte doneToken)
        {
            if (sql.Length == 0) return -1;
            using (var command = new NpgsqlCommand(sql, db, transaction))
            {
                command.Parameters.AddRange(parameters);
                using (var reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        var rows = ReadRows(reader);
                        Func<int, string> name = i => names.TryGetValue(reader.GetName(i), out var spelling) ? spelling : reader.GetName(i);
                        part.ResultSet(Enumerable.Range(0, reader.FieldCount).Select(i => TdsColumn.For(name(i), reader.GetFieldType(i), reader.GetDataTypeName(i), rows, i)).ToList(), rows);
                        part.DoneToken(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, SelectCommand, rows.Count);
                    }
                    while (reader.NextResult());

                    return reader.RecordsAffected;
                }
            }
        }

        private static List<object[]> ReadRows(NpgsqlDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                for (var i = 0; i < row.Length; i++)
                {
                    if (row[i] is DateTimeOffset) row[i] = ((DateTimeOffset)row[i]).DateTime;
                }

                rows.Add(row);
            }

            return rows;
        }

        /// <summary>TM_BEGIN_XACT, TM_COMMIT_XACT, TM_ROLLBACK_XACT and TM_SAVE_XACT on the PostgreSQL connection.</summary>
        private void ManageTransaction(TdsReader request, TdsWriter part)
        {
            var kind = request.UInt16();
            Func<string> name = () => request.Unicode(request.Byte() / 2); // names carry their length in bytes here
            switch (kind)
            {
                case 5:
                    Begin(request.Byte(), name(), part);
                    break;
                case 7:
                case 8:
                    var savepoint = name();
                    var flags = request.AtEnd ? 0 : request.Byte();
                    if (transaction == null) throw new StandInException(3902, "The COMMIT/ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (kind == 8 && savepoint.Length > 0)
                    {
                        transaction.Rollback(savepoint);
                        return;
                    }

                    var ended = BitConverter.GetBytes(transactionId);
                    try
                    {
                        if (kind == 7) transaction.Commit();
                        else transaction.Rollback();
                    }
                    finally
                    {
                        transaction = null;
                        part.EnvChange(kind == 7 ? 9 : 10, new byte[0], ended);
                    }

                    if ((flags & 1) != 0) Begin(request.Byte(), name(), part);
                    break;
                case 9:
                    transaction.Save(name());
                    break;
                default:
                    // Only begin, commit, rollback and save requests are served. Every other
                    // transaction manager request that SQL Server accepts, such as distributed
                    // ones, fails here with 8501.
                    throw new StandInException(8501, "The SQL Server stand-in runs local transactions only (transaction manager request " + kind + ").");
            }
        }

        private void Begin(int level, string name, TdsWriter part)
        {
            // TDS level 5 (snapshot) is run as PostgreSQL repeatable read, the same as level 3.
            // Level 0 and any unknown level become read committed.
            transaction = db.BeginTransaction(level == 1 ? IsolationLevel.ReadUncommitted : level == 3 || level == 5 ? IsolationLevel.RepeatableRead
                : level == 4 ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted);
            part.EnvChange(8, BitConverter.GetBytes(++transactionId), new byte[0]);
        }

        /// <summary>
        /// Runs one request. A failure becomes an ERROR token and DONE after the tokens written so
        /// far; inside a transaction a savepoint undoes the failed request only, so the transaction
        /// and the connection stay usable. Returns null on failure.
        /// </summary>
        private long? Guarded(TdsWriter response, byte doneToken, string procedure, Func<TdsWriter, long> body, bool protect = true)
        {
            var part = new TdsWriter();
            var savepoint = protect && transaction != null;
            try
            {
                if (savepoint) Run("SAVEPOINT tds_request");
                var result = body(part);
                if (savepoint && transaction != null) Run("RELEASE SAVEPOINT tds_request");
                response.Bytes(part.ToArray());
                return result;
            }
            catch (Exception e)
            {
                var postgresError = e as PostgresException;
                // SQL Server error numbers are picked from the PostgreSQL SQLSTATE. 23505 (unique
                // violation) becomes 2627, 23503 (foreign key violation) becomes 547, 42883
                // (undefined function) becomes 2812, and class 40 (transaction rollback) becomes
                // 1205. Everything else becomes 50000. SQL Server raises distinct numbers for many
                // more cases.
                var number = e is StandInException ? ((StandInException)e).Number : postgresError == null ? 50000
                    : postgresError.SqlState == "23505" ? 2627 : postgresError.SqlState == "23503" ? 547
                    : postgresError.SqlState == "42883" ? 2812 : postgresError.SqlState.StartsWith("40") ? 1205 : 50000;
                if (savepoint && transaction != null)
                {
                    try { Run("ROLLBACK TO SAVEPOINT tds_request; RELEASE SAVEPOINT tds_request"); }
                    catch (Exception) { }
                }

                response.Bytes(part.ToArray());
                // Severity is always 16 here. SQL Server sets the severity per error.
                response.Error(number, 16, postgresError != null ? postgresError.MessageText + (postgresError.Detail != null ? " " + postgresError.Detail : "") : e.Message, procedure);
                if (doneToken != TdsWriter.DoneProc) response.DoneToken(doneToken, TdsWriter.DoneError, 0, 0);
                return null;
            }
        }

        private void Run(string sql)
        {
            using (var command = new NpgsqlCommand(sql, db, transaction)) command.ExecuteNonQuery();
        }

        private byte[] Read(out int type, out int status)
        {
            type = status = 0;
            var message = new MemoryStream();
            for (var first = true; ; first = false)
            {
                var header = ReadExactly(8);
                if (header == null) return null;
                if (first) { type = header[0]; status = header[1]; }
                var body = ReadExactly(((header[2] << 8) | header[3]) - 8);
                if (body == null) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 1) != 0) return message.ToArray();
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (var read = 0; read < count;)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }

            return buffer;
        }

        /// <summary>Sends a response as TABULAR RESULT packets of the negotiated size.</summary>
        private void Send(byte[] data)
        {
            var packet = 1;
            var offset = 0;
            do
            {
                var length = Math.Min(packetSize - 8, data.Length - offset);
                var last = offset + length >= data.Length;
                var total = length + 8;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)(total >> 8), (byte)total, 0, 0, (byte)packet++, 0 }, 0, 8);
                stream.Write(data, offset, length);
                offset += length;
            }
            while (offset < data.Length);
            stream.Flush();
        }
    }
}
