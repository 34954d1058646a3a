using CommonService.Utils.Db;
using System;

namespace EvteNex.Tests
{
    /// <summary>
    /// Reads and writes the test database through the stand-in DbHelper, and gives each test keys
    /// of its own, so that tests and runs don't meet in the shared tables.
    /// </summary>
    static class Db
    {
        public static int NewKey()
        {
            return Random.Shared.Next(1000000, int.MaxValue);
        }

        public static int Count(string sql, object param)
        {
            return DbHelper.SelectAll(sql, param).Rows.Count;
        }

        public static void Execute(string sql, object param)
        {
            DbHelper.PosProvider().ExecuteSql(sql, param);
        }
    }
}
