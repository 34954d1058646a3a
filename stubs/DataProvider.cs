// Stand-in for the maker's DataProvider library, which can't be had: the data-access interface
// that the back end calls, with one implementation over PostgreSQL (Npgsql), which stands in for
// the production Oracle database.
using Npgsql;
using NpgsqlTypes;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DataProvider
{
    public interface IDataProvider
    {
        void BeginTransaction();
        void CommitTransaction();
        /// <summary>
        /// Does nothing when no transaction is open, as after a commit.
        /// </summary>
        void RollBackTransaction();
        int ExecuteSql(string sql, object param);
        DataTable Select(string sql, object param);
        /// <summary>
        /// Runs a procedure with the properties of param, as type declares them, and fills its
        /// output properties.
        /// </summary>
        object ExecuteProcedure(string name, Type type, object param);
        /// <summary>
        /// Runs a procedure from parameter text, see DbHelper; gives the output parameters.
        /// </summary>
        IDataParameter[] ExecuteProcedure(string name, string sParam);
    }

    /// <summary>
    /// "Input" or "Output": the direction of a procedure parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParameterDirectionAttribute : Attribute
    {
        public ParameterDirectionAttribute(string direction)
        {
            Direction = direction;
        }

        public string Direction { get; }
    }

    /// <summary>
    /// The Oracle type of a procedure parameter. PostgreSQL converts the text that is sent to the
    /// parameter's own type, so the type is not needed here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OracleDbTypeAttribute : Attribute
    {
        public OracleDbTypeAttribute(string dbType)
        {
        }
    }

    /// <summary>
    /// Every value is sent as text of no stated type, which PostgreSQL converts to the type of its
    /// column or parameter, as Oracle converts implicitly. Without an open transaction each call
    /// opens and closes the connection itself.
    /// </summary>
    public class PosDataProvider : IDataProvider
    {
        private readonly NpgsqlConnection connection;
        private NpgsqlTransaction transaction;

        public PosDataProvider(string connectionString)
        {
            connection = new NpgsqlConnection(connectionString);
        }

        public void BeginTransaction()
        {
            connection.Open();
            transaction = connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            transaction.Commit();
            Close();
        }

        public void RollBackTransaction()
        {
            if (transaction == null)
            {
                return;
            }
            transaction.Rollback();
            Close();
        }

        public int ExecuteSql(string sql, object param)
        {
            return Run(Command(sql, param), command => command.ExecuteNonQuery());
        }

        public DataTable Select(string sql, object param)
        {
            return Run(Command(sql, param), command =>
            {
                DataTable table = new DataTable();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            });
        }

        public object ExecuteProcedure(string name, Type type, object param)
        {
            PropertyInfo[] properties = type.GetProperties();
            NpgsqlParameter[] parameters = properties.Select(property => Parameter(property.Name, property.GetValue(param),
                property.GetCustomAttribute<ParameterDirectionAttribute>()?.Direction == "Output")).ToArray();
            Call(name, parameters);
            for (int i = 0; i < properties.Length; i++)
            {
                if (parameters[i].Direction != ParameterDirection.Input)
                {
                    properties[i].SetValue(param, parameters[i].Value is DBNull ? null : parameters[i].Value);
                }
            }
            return param;
        }

        public IDataParameter[] ExecuteProcedure(string name, string sParam)
        {
            NpgsqlParameter[] parameters = sParam.Split(';').Select(entry => entry.Split(','))
                .Select(fields => fields.Length == 3 && fields[2] == "OUT"
                    ? Parameter(fields[0], null, true)
                    : Parameter(fields[0], fields[2], false)).ToArray();
            Call(name, parameters);
            return parameters.Where(parameter => parameter.Direction != ParameterDirection.Input).ToArray();
        }

        /// <summary>
        /// Named arguments go in lower case, to match the procedure's unquoted parameter names; an
        /// output comes back when it is sent as InputOutput.
        /// </summary>
        private static NpgsqlParameter Parameter(string name, object value, bool output)
        {
            NpgsqlParameter parameter = new NpgsqlParameter(name.ToLowerInvariant(), NpgsqlDbType.Unknown) { Value = Text(value) };
            parameter.Direction = output ? ParameterDirection.InputOutput : ParameterDirection.Input;
            return parameter;
        }

        private void Call(string name, NpgsqlParameter[] parameters)
        {
            NpgsqlCommand command = new NpgsqlCommand(name.Trim()) { CommandType = CommandType.StoredProcedure };
            command.Parameters.AddRange(parameters);
            Run(command, c => c.ExecuteNonQuery());
        }

        /// <summary>
        /// The SQL runs as written, with its :NAME placeholders; parameters it does not name are
        /// left unused.
        /// </summary>
        private static NpgsqlCommand Command(string sql, object param)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql);
            foreach (PropertyInfo property in param.GetType().GetProperties())
            {
                command.Parameters.Add(new NpgsqlParameter(property.Name, NpgsqlDbType.Unknown) { Value = Text(property.GetValue(param)) });
            }
            return command;
        }

        private static object Text(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is DateTime time)
            {
                return time.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private T Run<T>(NpgsqlCommand command, Func<NpgsqlCommand, T> run)
        {
            bool opened = connection.State != ConnectionState.Open;
            if (opened)
            {
                connection.Open();
            }
            try
            {
                command.Connection = connection;
                command.Transaction = transaction;
                return run(command);
            }
            finally
            {
                command.Dispose();
                if (opened)
                {
                    connection.Close();
                }
            }
        }

        private void Close()
        {
            transaction.Dispose();
            transaction = null;
            connection.Close();
        }
    }
}
