// Stand-in for the maker's CommonService library (database helpers), which can't be had: only the
// members that the back end calls, handing the work to the DataProvider stand-in over PostgreSQL.
using DataProvider;
using System;
using System.Data;
using System.Globalization;

namespace CommonService.Utils.Db
{
    public static class DbUtils
    {
        /// <summary>
        /// A DataRow value as text, DBNull as "".
        /// </summary>
        public static string GetString(object value)
        {
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// An object's public properties are the bind values, by name.
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// The POS database: the connection string in the environment variable POS_DB, else the
        /// local database that db/prepare.sh makes.
        /// </summary>
        public static IDataProvider PosProvider()
        {
            return new PosDataProvider(Environment.GetEnvironmentVariable("POS_DB") ?? "Host=localhost;Username=pos;Password=pos;Database=pos");
        }

        public static void BeginTransaction(IDataProvider provider)
        {
            provider.BeginTransaction();
        }

        public static void CommitTransaction(IDataProvider provider)
        {
            provider.CommitTransaction();
        }

        public static void RollBackTransaction(IDataProvider provider)
        {
            provider.RollBackTransaction();
        }

        /// <summary>
        /// Gives the rows affected.
        /// </summary>
        public static int InsertOrUpdateSql(IDataProvider provider, string sql, object param)
        {
            return provider.ExecuteSql(sql, param);
        }

        /// <summary>
        /// Reads on a connection of its own.
        /// </summary>
        public static DataTable SelectAll(string sql, object param)
        {
            return SelectAll(PosProvider(), sql, param);
        }

        /// <summary>
        /// Reads on the provider's connection, inside its transaction when one is open.
        /// </summary>
        public static DataTable SelectAll(IDataProvider provider, string sql, object param)
        {
            return provider.Select(sql, param);
        }

        public static object ExecuteProcedure(IDataProvider provider, string name, object param)
        {
            return provider.ExecuteProcedure(name, param.GetType(), param);
        }

        /// <summary>
        /// sParam holds entries "name,TYPE,value,IN" or "name,TYPE,OUT" joined by ';'. Gives the
        /// output parameters.
        /// </summary>
        public static IDataParameter[] ExecuteProcedure(IDataProvider provider, string name, string sParam)
        {
            return provider.ExecuteProcedure(name, sParam);
        }

        /// <summary>
        /// Parameters of the procedure PROCXSJL.
        /// </summary>
        public class ProcxsjlReq
        {
            public string v_SKTID { get; set; }
            public string v_JLBH { get; set; }
        }
    }
}
