using EvteNex.Data;
using EvteNex.DBProc;
using EvteNex.InnerData;
using Xunit;

namespace EvteNex.Tests
{
    public class PosDBProcTests
    {
        [Fact]
        public void UpdateBHZT_DrawsTheNextNumberPerStoreAndName()
        {
            string store = "S" + Db.NewKey();
            Assert.Equal("1", PosDBProc.UpdateBHZT(store, "JdSaleDD07"));
            Assert.Equal("2", PosDBProc.UpdateBHZT(store, "JDSALEDD07"));
            Assert.Equal("1", PosDBProc.UpdateBHZT("S" + Db.NewKey(), "jdsaledd07"));
        }

        [Fact]
        public void GetInterfaceParam_FindsTheRowForMachineAndStore()
        {
            int id = Db.NewKey();
            string sql = "insert into POS_INTERFACE(ID, NAME, URL, VAL1, FDBH) values (:ID, :NAME, :URL, :VAL1, :FDBH)";
            Db.Execute(sql, new { ID = id, NAME = "any machine", URL = "http://localhost/pay", VAL1 = "-1", FDBH = "S1" });
            Db.Execute(sql, new { ID = id, NAME = "any store", URL = "http://localhost/pay", VAL1 = "2", FDBH = "-1" });

            Assert.True(PosDBProc.GetInterfaceParam(Request(id, "7", "S1"), out InterfaceParam res, out _));
            Assert.Equal(("any machine", "http://localhost/pay", id), (res.Name, res.Url, res.Id));
            Assert.True(PosDBProc.GetInterfaceParam(Request(id, "2", "S9"), out res, out _));
            Assert.Equal("any store", res.Name);

            Assert.False(PosDBProc.GetInterfaceParam(Request(id, "7", "S9"), out _, out string msg));
            Assert.Equal("此接口参数未定义", msg);
            Assert.False(PosDBProc.GetInterfaceParam(Request(Db.NewKey(), "7", "S1"), out _, out msg));
            Assert.Equal("此接口参数未定义", msg);
        }

        private static P_Innner_Request Request(int id, string sktno, string storeId)
        {
            return new P_Innner_Request { InterfaceId = id.ToString(), Sktno = sktno, StoreId = storeId };
        }
    }
}
