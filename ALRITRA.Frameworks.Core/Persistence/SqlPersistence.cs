/*
 * Wraps SQL Server access for derived repositories. A derived class supplies ConnectionStr, and
 * CreateConnection tags it with an application name and builds a new connection. The Perform*,
 * ExecuteSproc and ExecuteSprocOrThrow families open connections, run delegates or stored
 * procedures, and dispose what they created before returning. Stored procedure calls add a
 * return-value parameter whose integer becomes the result code, and the OrThrow variants turn
 * negative codes into SqlPersistenceException. Reader helpers map columns to typed values. A
 * static override string, when set, replaces whatever DemandConnectionStr would load from
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ALRITRA.Frameworks.Core.Domain;

namespace ALRITRA.Frameworks.Core.Persistence
{
    /// <summary>
    /// A helper class to manage persistence against a Sql Server.
    /// </summary>
    public abstract class SqlPersistence
    {
        /// <summary>
        /// File name passed to Configuration.Config.Get when DemandConnectionStr is called without
        /// a config.
        /// </summary>
        private const string cConnectionStringsConfigFilename = "ConnectionStrings.xml";

        #region + Constants

        /// <summary>
        /// Assigned in the static constructor to the SqlDateTime range relabelled as UTC; IsValid
        /// checks against these bounds.
        /// </summary>
        public static readonly DateTime MinDateTimeUtc;
        public static readonly DateTime MaxDateTimeUtc;

        #endregion

        #region + Properties

        /// <summary>
        /// Read by CreateConnection each time a connection is created, before PatchConnectionStr
        /// rewrites it.
        /// </summary>
        protected abstract string ConnectionStr { get; }

        #endregion

        #region + Public Methods

        /// <summary>
        /// Stored in a static field, so it affects every instance of every derived class. A null or
        /// empty value turns the override off, because DemandConnectionStr tests with
        /// IsNullOrEmpty.
        /// </summary>
        public static void OverrideConnectionStr(string connectionStr)
        {
            sConnectionStringGlobalOverride = connectionStr;
        }

        #endregion

        #region + Helper Methods

        /// <summary>
        /// Applied by CreateSprocCommand to every stored procedure command; derived classes
        /// override it to change the limit.
        /// </summary>
        protected virtual int CommandTimeoutSec
        {
            get { return 90; }
        }

        /// <summary>
        /// A non-empty override wins over both the key and any config passed in. Otherwise the key
        /// is looked up in the given config, or in the one loaded from ConnectionStrings.xml.
        /// </summary>
        protected string DemandConnectionStr(string key, Configuration.Config config = null)
        {
            // Check for a global override; usefull for tests.
            if (!string.IsNullOrEmpty(sConnectionStringGlobalOverride))
            {
                return sConnectionStringGlobalOverride;
            }

            // Load from configuration.
            config = config ?? Configuration.Config.Get(cConnectionStringsConfigFilename);
            return config.DemandString(key);
        }

        /// <summary>
        /// Any ApplicationName already in the string is replaced. For example, computer "HOST.corp"
        /// and app "Svc" give "HOST.corp/Svc", so server-side session lists show where each
        /// connection came from.
        /// </summary>
        protected virtual string PatchConnectionStr(string connectionStr)
        {
            // Tag the connection with the computer and application name.
            SqlConnectionStringBuilder sqlConnStrBldr = new SqlConnectionStringBuilder(connectionStr);
            sqlConnStrBldr.ApplicationName = string.Format("{0}/{1}", AppHelper.GetFullComputerName(), AppHelper.GetAppName(false));

            return sqlConnStrBldr.ToString();
        }

        /// <summary>
        /// Opens a fresh connection, hands it to the delegate without a transaction, and disposes
        /// it whether the delegate returns or throws.
        /// </summary>
        protected void PerformNonTransaction(PerformNonTransactionDelegate del)
        {
            using (SqlConnection conn = CreateConnection())
            {
                conn.Open();
                del(conn);
            }
        }

        protected T PerformNonTransaction<T>(PerformNonTransactionDelegate<T> del)
        {
            using (SqlConnection conn = CreateConnection())
            {
                conn.Open();
                return del(conn);
            }
        }

        /// <summary>
        /// Owns the connection: it opens it, runs the connection overload, and disposes it after
        /// the commit or rollback.
        /// </summary>
        protected void PerformTransaction(IsolationLevel isolationLevel, PerformTransactionDelegate del)
        {
            using (SqlConnection conn = CreateConnection())
            {
                conn.Open();
                PerformTransaction(conn, isolationLevel, del);
            }
        }

        /// <summary>
        /// The caller owns conn, and it must already be open, because BeginTransaction requires an
        /// open connection. Commands the delegate creates must be given trans.
        /// </summary>
        protected void PerformTransaction(SqlConnection conn, IsolationLevel isolationLevel, PerformTransactionDelegate del)
        {
            if (conn == null)
            {
                throw new ArgumentNullException("conn");
            }

            if (del == null)
            {
                throw new ArgumentNullException("del");
            }

            // The transaction commits only if the delegate returns normally. Any exception,
            // including one from Commit, triggers a rollback attempt and is then rethrown.
            using (SqlTransaction trans = conn.BeginTransaction(isolationLevel))
            {
                try
                {
                    del(conn, trans);
                    trans.Commit();
                }
                catch (Exception)
                {
                    // A failed rollback is only logged, so the caller receives the delegate's or
                    // Commit's exception rather than the rollback's.
                    try
                    {
                        trans.Rollback();
                    }
                    catch (Exception ex)
                    {
                        Logging.Log.Warn("Failed to roll back transaction.", ex);
                    }

                    // A bare throw keeps the original exception and its stack trace.
                    throw;
                }
            }
        }

        protected T PerformTransaction<T>(IsolationLevel isolationLevel, PerformTransactionDelegate<T> del)
        {
            using (SqlConnection conn = CreateConnection())
            {
                conn.Open();
                return PerformTransaction(conn, isolationLevel, del);
            }
        }

        /// <summary>
        /// Same commit and rollback contract as the void overload. The delegate's value is returned
        /// only after Commit succeeds.
        /// </summary>
        protected T PerformTransaction<T>(SqlConnection conn, IsolationLevel isolationLevel, PerformTransactionDelegate<T> del)
        {
            if (conn == null)
            {
                throw new ArgumentNullException("conn");
            }

            if (del == null)
            {
                throw new ArgumentNullException("del");
            }

            using (SqlTransaction trans = conn.BeginTransaction(isolationLevel))
            {
                try
                {
                    T val = del(conn, trans);

                    trans.Commit();
                    return val;
                }
                catch (Exception)
                {
                    try
                    {
                        trans.Rollback();
                    }
                    catch (Exception ex)
                    {
                        Logging.Log.Warn("Failed to roll back transaction.", ex);
                    }

                    throw;
                }
            }
        }

        #endregion

        #region + Sproc Helpers

        /// <summary>
        /// Opens and disposes its own connection and returns the procedure's integer return code.
        /// </summary>
        protected int ExecuteSproc(string sprocName, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = CreateConnection())
            {
                conn.Open();
                return ExecuteSproc(sprocName, conn, parameters);
            }
        }

        protected int ExecuteSproc(string sprocName, SqlConnection conn, params SqlParameter[] parameters)
        {
            return ExecuteSproc(sprocName, conn, null, parameters);
        }

        protected int ExecuteSproc(string sprocName, SqlConnection conn, SqlTransaction trans, params SqlParameter[] parameters)
        {
            using (SqlCommand command = CreateSprocCommand(sprocName, conn, trans, parameters))
            {
                SqlParameter parameter = command.Parameters.Add(cReturnCodeParmName, SqlDbType.Int);
                parameter.Direction = ParameterDirection.ReturnValue;

                command.ExecuteNonQuery();
                // The return value is cast straight to int. SQL Server yields 0 for a procedure
                // that ends without an explicit RETURN.
                return command.Parameters.Contains(cReturnCodeParmName) ? (int)command.Parameters[cReturnCodeParmName].Value : CommonResponseCodes.Success.Value;
            }
        }

        /// <summary>
        /// Only negative codes count as errors; zero and positive codes pass silently. For example,
        /// a return of -3 from "X" throws with the message "Error in X\nCode:-3".
        /// </summary>
        protected void ExecuteSprocOrThrow(string sprocName, params SqlParameter[] parameters)
        {
            int ret = ExecuteSproc(sprocName, parameters);
            if (ret < 0)
            {
                throw new SqlPersistenceException(string.Format("Error in {0}", sprocName), ret);
            }
        }

        protected void ExecuteSprocOrThrow(string sprocName, SqlConnection conn, params SqlParameter[] parameters)
        {
            int ret = ExecuteSproc(sprocName, conn, parameters);
            if (ret < 0)
            {
                throw new SqlPersistenceException(string.Format("Error in {0}", sprocName), ret);
            }
        }

        protected void ExecuteSprocOrThrow(string sprocName, SqlConnection conn, SqlTransaction trans, params SqlParameter[] parameters)
        {
            int ret = ExecuteSproc(sprocName, conn, trans, parameters);
            if (ret < 0)
            {
                throw new SqlPersistenceException(string.Format("Error in {0}", sprocName), ret);
            }
        }

        protected Result<T> ExecuteSproc<T>(string sprocName, ReadDelegate<T> del, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = CreateConnection())
            {
                conn.Open();
                return this.ExecuteSproc(sprocName, conn, del, parameters);
            }
        }

        protected Result<T> ExecuteSproc<T>(string sprocName, SqlConnection conn, ReadDelegate<T> del, params SqlParameter[] parameters)
        {
            return this.ExecuteSproc(sprocName, conn, null, del, parameters);
        }

        /// <summary>
        /// Rows from every result set are appended to one array in order. The read delegate is
        /// called once per row and must not advance the reader itself.
        /// </summary>
        protected Result<T> ExecuteSproc<T>(string sprocName, SqlConnection conn, SqlTransaction trans, ReadDelegate<T> del, params SqlParameter[] parameters)
        {
            using (SqlCommand command = CreateSprocCommand(sprocName, conn, trans, parameters))
            {
                SqlParameter parameter = command.Parameters.Add(cReturnCodeParmName, SqlDbType.Int);
                parameter.Direction = ParameterDirection.ReturnValue;

                List<T> items = new List<T>();

                // The reader has to be closed before ADO.NET fills in the return value and output
                // parameters. That is why the code and outputs are read only after this using
                // block.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        while (reader.Read())
                        {
                            items.Add(del(reader));
                        }
                    }
                    while (reader.NextResult());
                }

                // Filters the caller's own parameter array, whose Value properties now hold the
                // returned values. Where is lazy, so the filter runs when Outputs is enumerated.
                IEnumerable<SqlParameter> outputs = GetOutputParameters(parameters);

                return new Result<T>(items.ToArray(), 
                    command.Parameters.Contains(cReturnCodeParmName) ? (int)command.Parameters[cReturnCodeParmName].Value : CommonResponseCodes.Success.Value, 
                    outputs);
            }
        }

        /// <summary>
        /// Opens its own connection, throws on a negative code, and discards the output parameters,
        /// returning only the rows.
        /// </summary>
        protected T[] ExecuteSprocOrThrow<T>(string sprocName, ReadDelegate<T> del, params SqlParameter[] parameters)
        {
            Result<T> result = ExecuteSproc(sprocName, del, parameters);
            if (result.Code < 0)
            {
                throw new SqlPersistenceException(string.Format("Error in {0}", sprocName), result.Code);
            }
            return result.Items;
        }

        protected T[] ExecuteSprocOrThrow<T>(string sprocName, SqlConnection conn, ReadDelegate<T> del, params SqlParameter[] parameters)
        {
            Result<T> result = this.ExecuteSproc(sprocName, conn, del, parameters);
            if (result.Code < 0)
            {
                throw new SqlPersistenceException(string.Format("Error in {0}", sprocName), result.Code);
            }
            return result.Items;
        }

        protected T[] ExecuteSprocOrThrow<T>(string sprocName, SqlConnection conn, SqlTransaction trans, ReadDelegate<T> del, params SqlParameter[] parameters)
        {
            Result<T> result = this.ExecuteSproc(sprocName, conn, trans, del, parameters);
            if (result.Code < 0)
            {
                throw new SqlPersistenceException(string.Format("Error in {0}", sprocName), result.Code);
            }
            return result.Items;
        }

        #endregion

        #region + SqlAccess Helpers

        /// <summary>
        /// Each call returns a new connection that is not yet open; the caller opens and disposes
        /// it. Failures while patching or parsing the string are wrapped in ApplicationException.
        /// </summary>
        protected SqlConnection CreateConnection()
        {
            try
            {
                return new SqlConnection(PatchConnectionStr(ConnectionStr));
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Invalid ConnectionStr", ex);
            }
        }

        /// <summary>
        /// trans may be null for non-transactional use, and parameters may be null. The caller
        /// disposes the returned command.
        /// </summary>
        protected SqlCommand CreateSprocCommand(string sprocName, SqlConnection conn, SqlTransaction trans, SqlParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(sprocName, conn, trans);
            command.CommandTimeout = CommandTimeoutSec;
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                // A SqlParameter can belong to only one SqlParameterCollection at a time. The same
                // instances therefore cannot be added to a second command while this one still
                // holds them.
                command.Parameters.AddRange(parameters);
            }
            return command;
        }

        #endregion

        #region + Parameter Helpers

        /// <summary>
        /// A null value, or a null SqlParameterValue from an ICustomSqlParameter, becomes DBNull.
        /// SqlParameter infers the database type from the value's runtime type.
        /// </summary>
        protected static SqlParameter CreateInputParameter(string parameterName, object value)
        {
            SqlParameter parameter = new SqlParameter();
            parameter.ParameterName = parameterName;
            parameter.Direction = ParameterDirection.Input;

            if (value is ICustomSqlParameter)
            {
                parameter.Value = ((ICustomSqlParameter)value).SqlParameterValue ?? System.DBNull.Value;
            }
            else
            {
                parameter.Value = value ?? System.DBNull.Value;
            }
            return parameter;
        }

        /// <summary>
        /// With no value given, Value is default(T), which is null for reference types.
        /// </summary>
        protected static SqlParameter CreateOutputParameter<T>(string parameterName, T value = default(T))
        {
            return new SqlParameter
            {
                ParameterName = parameterName,
                Direction = ParameterDirection.Output,
                Value = value
            };
        }

        /// <summary>
        /// Builds a one-column table with the column "Item" and sends it as a table-valued
        /// parameter typed "StringList". The server type must have a matching shape.
        /// </summary>
        protected static SqlParameter CreateListInputParameter(string parameterName, IEnumerable<string> values)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Item", typeof(string));

            foreach (string val in values)
            {
                dt.Rows.Add(new object[] { val });
            }

            return CreateDataTableInputParameter(parameterName, "StringList", dt);
        }

        protected static SqlParameter CreateDataTableInputParameter(string parameterName, string parameterType, DataTable values)
        {
            return new SqlParameter(parameterName, SqlDbType.Structured)
            {
                TypeName = parameterType,
                Value = values
            };
        }

        /// <summary>
        /// Keeps Output and InputOutput parameters. The ReturnValue parameter added for the return
        /// code never passes this filter.
        /// </summary>
        protected static IEnumerable<SqlParameter> GetOutputParameters(IEnumerable<SqlParameter> parms)
        {
            return parms.Where(p => p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput);
        }


        #endregion

        #region + Reader Helper Methods

        /// <summary>
        /// A missing column makes GetOrdinal throw IndexOutOfRangeException, which is rewrapped
        /// with the column name. A read failure from the index overload is rewrapped to add the
        /// name.
        /// </summary>
        protected static T Read<T>(SqlDataReader reader, string name)
        {
            try
            {
                return Read<T>(reader, reader.GetOrdinal(name));
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new ApplicationException("failed to read column '" + name + "' - not found in result set", ex);
            }
            catch (ApplicationException ex)
            {
                throw new ApplicationException("failed to read column " + name, ex);
            }
        }

        /// <summary>
        /// Any failure reported by SqlDataReaderHelper.TryRead is turned into an
        /// ApplicationException carrying the column index.
        /// </summary>
        protected static T Read<T>(SqlDataReader reader, int index)
        {
            T val;
            if (!SqlDataReaderHelper.TryRead(reader, index, out val))
            {
                throw new ApplicationException(string.Format("failed to read column {0}", index));
            }
            return val;
        }

        /// <summary>
        /// The column text is parsed with the two-argument Enum.Parse, which is case-sensitive. For
        /// example, "Active" maps to T.Active, while "active" throws.
        /// </summary>
        protected static T ReadEnum<T>(SqlDataReader reader, string name)
        {
            return (T)Enum.Parse(typeof(T), Read<string>(reader, name));
        }

        /// <summary>
        /// T must be a nullable enum. A null column gives default(T), which is null, and other text
        /// is parsed against the underlying enum type.
        /// </summary>
        protected static T ReadNullableEnum<T>(SqlDataReader reader, string name)
        {
            string value = Read<string>(reader, name);
            return (value == null) ? default(T) : (T)Enum.Parse(Nullable.GetUnderlyingType(typeof(T)), value);
        }

        /// <summary>
        /// Both null and empty column values map to null instead of a PhoneNumber.
        /// </summary>
        protected static PhoneNumber ReadPhoneNumber(SqlDataReader reader, string name)
        {
            string value = Read<string>(reader, name);
            return string.IsNullOrEmpty(value) ? null : new PhoneNumber(value);
        }

        protected static DateTime ReadDateTimeUtc(SqlDataReader reader, string name)
        {
            return ReadDateTime(reader, name, DateTimeKind.Utc);
        }

        /// <summary>
        /// SpecifyKind only relabels the value; the stored clock time is not converted.
        /// </summary>
        protected static DateTime ReadDateTime(SqlDataReader reader, string name, DateTimeKind kind)
        {
            return DateTime.SpecifyKind(Read<DateTime>(reader, name), kind);
        }

        protected static DateTime? ReadNullableDateTimeUtc(SqlDataReader reader, string name)
        {
            return ReadNullableDateTime(reader, name, DateTimeKind.Utc);
        }

        protected static DateTime? ReadNullableDateTime(SqlDataReader reader, string name, DateTimeKind kind)
        {
            DateTime? dt = Read<DateTime?>(reader, name);
            // The as DateTime? cast gives both branches of the conditional the same nullable type.
            return (!dt.HasValue) ? null : DateTime.SpecifyKind(dt.Value, kind) as DateTime?;
        }

        /// <summary>
        /// A null value counts as valid.
        /// </summary>
        public static bool IsValid(DateTime? dateTimeUtc)
        {
            return dateTimeUtc == null || IsValid(dateTimeUtc.Value);
        }

        /// <summary>
        /// Kind must be Utc and the value must fall within the SqlDateTime range. DateTime.Now
        /// fails because its Kind is Local, and 1700-01-01 UTC fails because it is below the 1753
        /// minimum.
        /// </summary>
        public static bool IsValid(DateTime dateTimeUtc)
        {
            return dateTimeUtc.Kind == DateTimeKind.Utc && dateTimeUtc >= MinDateTimeUtc && dateTimeUtc <= MaxDateTimeUtc;
        }

        /// <summary>
        /// The named timeout constant is the SqlException number that SqlClient uses for a timeout.
        /// </summary>
        public static bool IsTimeout(SqlException ex)
        {
            return ex.Number == cTimeoutNumber;
        }

        #endregion

        #region I Class Methods

        /// <summary>
        /// Runs once, before the first use of any static member.
        /// </summary>
        static SqlPersistence()
        {
            MinDateTimeUtc = DateTime.SpecifyKind(System.Data.SqlTypes.SqlDateTime.MinValue.Value, DateTimeKind.Utc);
            MaxDateTimeUtc = DateTime.SpecifyKind(System.Data.SqlTypes.SqlDateTime.MaxValue.Value, DateTimeKind.Utc);
            sConnectionStringGlobalOverride = null;
        }

        #endregion

        #region Class Result<T>

        /// <summary>
        /// Bundles the rows, return code and output parameters of one procedure call. Items is
        /// never null, but it may be empty.
        /// </summary>
        protected class Result<T>
        {
            public T[] Items { get; private set; }
            public int Code { get; private set; }
            public IEnumerable<SqlParameter> Outputs { get; private set; }

            public Result(T[] items, int code, IEnumerable<SqlParameter> outputs = null)
            {
                if (items == null)
                {
                    throw new ArgumentNullException("items");
                }
                Items = items;
                Code = code;
                Outputs = outputs;
            }
        }

        #endregion

        #region + Strings

        /// <summary>
        /// Reserved name for the return-value parameter added to every stored procedure command.
        /// </summary>
        private const string cReturnCodeParmName = "@_return_code";
        private const int cTimeoutNumber = -2;

        #endregion

        #region + Delegates

        public delegate void PerformNonTransactionDelegate(SqlConnection conn);
        public delegate T PerformNonTransactionDelegate<T>(SqlConnection conn);

        public delegate void PerformTransactionDelegate(SqlConnection conn, SqlTransaction trans);
        public delegate T PerformTransactionDelegate<T>(SqlConnection conn, SqlTransaction trans);

        protected delegate T ReadDelegate<T>(SqlDataReader reader);

        #endregion

        #region .Fields

        /// <summary>
        /// Shared across all derived classes in the process; read by DemandConnectionStr.
        /// </summary>
        private static string sConnectionStringGlobalOverride;

        #endregion
    }

    /// <summary>
    /// The base Exception gets no message, so Message is overridden to return "message\nCode:n".
    /// When the message is null or empty, it returns "Sql operation failed.\nCode:n" instead.
    /// </summary>
    public class SqlPersistenceException : Exception
    {
        private int mCode;
        private string mMessage;

        public SqlPersistenceException(string message, int code)
        {
            mCode = code;
            string msg = !String.IsNullOrEmpty(message) ? string.Format("{0}\n", message) : "Sql operation failed.\n";
            mMessage = string.Format("{0}Code:{1}", msg, mCode);
        }

        #region Member overrides

        public int Code { get { return mCode; } }
        public override string Message { get { return mMessage; } }

        #endregion
    }
}
