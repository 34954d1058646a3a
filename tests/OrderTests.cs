/*
 * Sends OPENORDER orders through PosProc.General, parsed as the service parses a request, and
 * checks the sales tables afterwards. A successful order must land in every table; a refused or
 * failing order must leave no row anywhere. Each test parses the fixed Request and gives it a new
 * store, cashier and goods key from Db.NewKey, so rows from other tests or earlier runs never
 * count. The failure tests change one field, named by a JSON path, and then look for the message
 * and for rows under that store and cashier.
 */
using CommonService.PubData;
using EvteNex.Proc;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvteNex.Tests
{
    /// <summary>
    /// OPENORDER through PosProc.General, with the request parsed as the service parses it.
    /// </summary>
    public class OrderTests
    {
        private const string Request = @"{
  'tradeType': 'OPENORDER', 'storeId': 'S1', 'cashierNo': 'C1', 'flowNo': 1, 'personID': '8001',
  'personName': '张三', 'version': '801', 'pszx': 3, 'totalMoney': 350000,
  'saleTime': '2026-12-14T10:30:00', 'jzrq': '2026-12-14T00:00:00',
  'goodsList': [
    { 'id': 1, 'inx': 0, 'crmInx': 9000001, 'tickInx': 1, 'barcode': '6901234567890', 'count': 2, 'price': 150000,
      'salePrice': 140000, 'amount': 280000, 'discount': 20000, 'deptId': 21, 'spjx': 1,
      'discList': [ { 'discType': 1, 'discNo': 7, 'discMoney': 20000, 'discountRate': 0.93 } ] },
    { 'id': 2, 'inx': 1, 'crmInx': 9000002, 'tickInx': 2, 'barcode': '6901234567891', 'count': 1, 'price': 70000,
      'salePrice': 70000, 'amount': 70000, 'deptId': 22, 'spjx': 1 } ],
  'payList': [ { 'id': '1', 'money': 300000 }, { 'id': '4', 'money': 50000 } ],
  'salerInfoList': [ { 'tickInx': 1, 'personId': 8001, 'personDeptId': '21' }, { 'tickInx': 2, 'personId': 8002, 'personDeptId': '22' } ],
  'deliveryInfo': { 'recvUserName': '李四', 'recvAddress': '人民路1号', 'deliveryDate': '2026-12-16T09:00:00', 'paymentStyle': 4 }
}";

        [Fact]
        public void General_SavesTheOrderWithItsSaleAndTheNextOrderNumber()
        {
            JObject order = Order(out string store, out string cashier, out int goodsId);
            // The order is sent flat, with its fields at the top level.
            Assert.True(PosProc.General(order, out _, out MsgInfo msgInfo), msgInfo?.Msg);
            order["flowNo"] = 2;
            // The second send is the same order under "data" in an envelope, and it must be
            // accepted as well.
            JObject envelope = new JObject { ["tradeType"] = "OPENORDER", ["storeId"] = store, ["data"] = order };
            Assert.True(PosProc.General(envelope, out _, out msgInfo), msgInfo?.Msg);

            // The query names only the properties it uses, so one object serves every query; JLBH
            // 1 is the first order number under a new store.
            var sale = new { MCID = store, SKTNO = cashier, JLBH = 1, SP_ID = goodsId };
            Assert.Equal(1, Db.Count("select * from JDSALEDD where JLBH = :JLBH and MCID = :MCID", sale));
            Assert.Equal(2, Db.Count("select * from JDSALEDD_SP where JLBH = :JLBH and SKTNO = :SKTNO and SKTNOJLBH = :JLBH", sale));
            // One FPC row per unit sold: goods 0 has count 2 and goods 1 has count 1.
            Assert.Equal(2, Db.Count("select * from JDSALEDD_SP_FPC where JLBH = :JLBH and SP_ID = :SP_ID", sale));
            Assert.Equal(1, Db.Count("select * from JDSALEDD_SP_FPC where JLBH = :JLBH and SP_ID = :SP_ID + 1", sale));
            Assert.Equal(1, Db.Count("select * from XSJL where SKTNO = :SKTNO and JLBH = :JLBH", sale));
            // One row per goods line; XSJLC_ZK has one row per discList entry, XSJLM one per
            // payList entry and XSJLT one per salerInfoList entry.
            Assert.Equal(2, Db.Count("select * from XSJLC where SKTNO = :SKTNO and JLBH = :JLBH and XSDD_JLBH = :JLBH", sale));
            Assert.Equal(1, Db.Count("select * from XSJLC_ZK where SKTNO = :SKTNO and JLBH = :JLBH", sale));
            Assert.Equal(2, Db.Count("select * from XSJLM where SKTNO = :SKTNO and JLBH = :JLBH", sale));
            Assert.Equal(2, Db.Count("select * from XSJLT where SKTNO = :SKTNO and JLBH = :JLBH", sale));
            // The second order gets the next number, 2, under the same store and cashier.
            Assert.Equal(1, Db.Count("select * from JDSALEDD where JLBH = 2 and MCID = :MCID", sale));
            Assert.Equal(2, Db.Count("select * from XSJLC where SKTNO = :SKTNO and JLBH = 2 and XSDD_JLBH = 2", sale));
        }

        [Theory]
        [InlineData("tradeType", "''", "交易类型错误")]
        [InlineData("tradeType", "'SALEQUERY'", "不支持此交易类型")]
        [InlineData("goodsList", "[]", "入参(goodsList)无效！")]
        [InlineData("payList", "null", "入参(payList)无效！")]
        [InlineData("salerInfoList", "[]", "入参(salerInfoList)无效！")]
        [InlineData("personID", "''", "入参(cashierNo或storeId或personID)无效！")]
        [InlineData("goodsList[0].discList", "null", "商品折扣明细（discList）无效！")]
        [InlineData("goodsList[0].discList[0].discMoney", "15000", "商品折扣金额与折扣明细不平！")]
        [InlineData("goodsList[0].discount", "0", "商品折扣金额(0)与折扣明细不平！")]
        [InlineData("totalMoney", "360000", "商品金额合计与订单金额不平！")]
        [InlineData("goodsList[1].tickInx", "1", "商品小票号与营业员列表小票号不平！")]
        [InlineData("payList[1].money", "40000", "收款方式金额合计与订单金额不平！")]
        public void General_RefusesAnOrderThatFailsACheck(string path, string value, string message)
        {
            JObject order = Order(out string store, out string cashier, out _);
            // The value is parsed as JSON, so "''" gives an empty string and "null" gives a JSON
            // null, not the text.
            order.SelectToken(path).Replace(JToken.Parse(value));

            Assert.False(PosProc.General(order, out _, out MsgInfo msgInfo));
            // Only the end of the message is checked, so any title in front of it makes no
            // difference.
            Assert.EndsWith(message, msgInfo.Msg);
            AssertNothingSaved(store, cashier);
        }

        [Fact]
        public void General_RollsBackTheWholeOrderWhenAStepFails()
        {
            JObject order = Order(out string store, out string cashier, out int goodsId);
            // Without "version" the order passes its checks but fails at the xsjl save, after the
            // earlier tables have been written.
            order.Remove("version");

            Assert.False(PosProc.General(order, out _, out MsgInfo msgInfo));
            Assert.Contains("保存(xsjl)异常", msgInfo.Msg);
            AssertNothingSaved(store, cashier);
            // FPC rows carry no store or cashier, so they are looked up by the goods key.
            Assert.Equal(0, Db.Count("select * from JDSALEDD_SP_FPC where SP_ID = :SP_ID", new { SP_ID = goodsId }));
        }

        private static JObject Order(out string store, out string cashier, out int goodsId)
        {
            JObject order = JObject.Parse(Request);
            order["storeId"] = store = "S" + Db.NewKey();
            order["cashierNo"] = cashier = "C" + Db.NewKey();
            // NewKey is at most int.MaxValue − 1; halving it keeps goodsId + 1 within int, e.g.
            // 2147483646 / 2 = 1073741823, then 1073741824.
            order["goodsList"][0]["id"] = goodsId = Db.NewKey() / 2;
            order["goodsList"][1]["id"] = goodsId + 1;
            return order;
        }

        private static void AssertNothingSaved(string store, string cashier)
        {
            var sale = new { MCID = store, SKTNO = cashier };
            // JDSALEDD is keyed here by store (MCID); every other table is keyed by cashier
            // (SKTNO).
            Assert.Equal(0, Db.Count("select * from JDSALEDD where MCID = :MCID", sale));
            Assert.Equal(0, Db.Count("select * from JDSALEDD_SP where SKTNO = :SKTNO", sale));
            foreach (string table in new[] { "XSJL", "XSJLC", "XSJLC_ZK", "XSJLM", "XSJLT" })
            {
                Assert.Equal(0, Db.Count("select * from " + table + " where SKTNO = :SKTNO", sale));
            }
        }
    }
}
