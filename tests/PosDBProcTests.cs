/*
 * Checks PosDBProc against the database: the per-store number counter in BHZT, the number a caller
 * gets while other connections draw, and which POS_INTERFACE row answers a machine and store. Each
 * test takes a new store or ID from Db.NewKey. The concurrency test runs three connections and
 * moves them along by polling pg_stat_activity and pg_locks through WaitFor.
 */
using CommonService.Utils.Db;
using DataProvider;
using EvteNex.Data;
using EvteNex.DBProc;
using EvteNex.InnerData;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace EvteNex.Tests
{
    public class PosDBProcTests
    {
        [Fact]
        public void UpdateBHZT_DrawsTheNextNumberPerStoreAndName()
        {
            string store = "S" + Db.NewKey();
            // Names that differ only in case share one counter: a new store starts at 1, and a
            // second store starts at 1 again.
            Assert.Equal("1", PosDBProc.UpdateBHZT(store, "JdSaleDD07"));
            Assert.Equal("2", PosDBProc.UpdateBHZT(store, "JDSALEDD07"));
            Assert.Equal("1", PosDBProc.UpdateBHZT("S" + Db.NewKey(), "jdsaledd07"));
        }

        [Fact]
        public async Task UpdateBHZT_GivesTheNumberItDrewThoughAnotherCallerDrawsTheNext()
        {
            string store = "S" + Db.NewKey();
            var counter = new { FDBH = store, TBLNAME = "JDSALEDD07" };
            // The same increment that a draw makes, run by hand to hold or move the counter.
            string draw = "update BHZT set REC_NUM=REC_NUM+1 where FDBH=:FDBH and TBLNAME=:TBLNAME";
            Assert.Equal("1", PosDBProc.UpdateBHZT(store, "JDSALEDD07"));

            // The caller waits on a draw (2) that holds the row and draws 3; the next draw (4)
            // queues a lock on the table before the caller can read its number back.
            IDataProvider holder = DbHelper.PosProvider(), next = DbHelper.PosProvider();
            DbHelper.BeginTransaction(holder);
            // The holder raises the counter to 2 and keeps the row locked until it commits.
            DbHelper.InsertOrUpdateSql(holder, draw, counter);
            Task<string> caller = Task.Run(() => PosDBProc.UpdateBHZT(store, "JDSALEDD07"));
            // The caller's update is now blocked behind the holder's transaction.
            WaitFor("select * from pg_stat_activity where wait_event = 'transactionid' and query like '%update BHZT%'");
            Task nextDraw = Task.Run(() =>
            {
                DbHelper.BeginTransaction(next);
                // The table lock cannot be granted while the caller's update is still open, so it
                // waits in the queue.
                DbHelper.InsertOrUpdateSql(next, "lock table BHZT in access exclusive mode", new { });
                DbHelper.InsertOrUpdateSql(next, draw, counter);
                DbHelper.CommitTransaction(next);
            });
            WaitFor("select * from pg_locks where relation = 'bhzt'::regclass and mode = 'AccessExclusiveLock' and not granted");
            // Releasing the holder lets the caller raise the counter to 3, while the next draw is
            // queued behind it.
            DbHelper.CommitTransaction(holder);

            // The caller must answer 3, the number its own update made, not a later value.
            Assert.Equal("3", await caller);
            await nextDraw;
            // The next draw made 4, so the counter continues at 5.
            Assert.Equal("5", PosDBProc.UpdateBHZT(store, "JDSALEDD07"));
        }

        [Fact]
        public void GetInterfaceParam_FindsTheRowForMachineAndStore()
        {
            int id = Db.NewKey();
            string sql = "insert into POS_INTERFACE(ID, NAME, URL, VAL1, FDBH) values (:ID, :NAME, :URL, :VAL1, :FDBH)";
            // All three rows share one ID. VAL1 is the machine and FDBH is the store, and "-1" in
            // either matches any.
            Db.Execute(sql, new { ID = id, NAME = "any machine", URL = "http://localhost/pay", VAL1 = "-1", FDBH = "S1" });
            Db.Execute(sql, new { ID = id, NAME = "any store", URL = "http://localhost/pay", VAL1 = "2", FDBH = "-1" });
            Db.Execute(sql, new { ID = id, NAME = "this machine", URL = "http://localhost/pay", VAL1 = "3", FDBH = "S1" });

            Assert.True(PosDBProc.GetInterfaceParam(Request(id, "7", "S1"), out InterfaceParam res, out _));
            Assert.Equal(("any machine", "http://localhost/pay", id), (res.Name, res.Url, res.Id));
            // Machine 2 at store S9 matches only the any-store row.
            Assert.True(PosDBProc.GetInterfaceParam(Request(id, "2", "S9"), out res, out _));
            Assert.Equal("any store", res.Name);
            // Machine 3 at S1 matches the any-machine row and the this-machine row; the exact
            // machine wins.
            Assert.True(PosDBProc.GetInterfaceParam(Request(id, "3", "S1"), out res, out _));
            Assert.Equal("this machine", res.Name);

            // Machine 7 at S9 matches no row, and neither does an unknown ID.
            Assert.False(PosDBProc.GetInterfaceParam(Request(id, "7", "S9"), out _, out string msg));
            Assert.Equal("此接口参数未定义", msg);
            Assert.False(PosDBProc.GetInterfaceParam(Request(Db.NewKey(), "7", "S1"), out _, out msg));
            Assert.Equal("此接口参数未定义", msg);
        }

        private static void WaitFor(string sql)
        {
            // Polls every 50 ms for about 10 s at most, then returns whether or not a row was
            // found.
            for (int i = 0; i < 200 && Db.Count(sql, new { }) == 0; i++)
            {
                Thread.Sleep(50);
            }
        }

        private static P_Innner_Request Request(int id, string sktno, string storeId)
        {
            return new P_Innner_Request { InterfaceId = id.ToString(), Sktno = sktno, StoreId = storeId };
        }
    }
}
