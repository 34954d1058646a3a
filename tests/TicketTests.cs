/*
 * Calls PosBussiness directly: SaveOpeningOrderInfo with a ticket built in code, and the helpers
 * that run procedures on a provider. The procedure tests work in one transaction and roll it back
 * at the end. Procedures they replace and rows they write are then gone when the test ends, since
 * PostgreSQL rolls back DDL too. Ticket gives a new store, mcId and goods key for each test.
 */
using CommonService.PubData;
using CommonService.Utils.Db;
using DataProvider;
using EvteNex.Bussiness;
using EvteNex.Data;
using EvteNex.InnerData;
using System;
using Xunit;

namespace EvteNex.Tests
{
    /// <summary>
    /// The internal opening-order ticket and the procedures run from parameter text.
    /// </summary>
    public class TicketTests
    {
        [Fact]
        public void SaveOpeningOrderInfo_SavesATicketUnderTheNextNumber()
        {
            OpeningOrderSaveTicket ticket = Ticket(0, out P_Innner_Request request, out int goodsId);
            Assert.True(PosBussiness.SaveOpeningOrderInfo(request, ticket, out MsgInfo msgInfo), msgInfo?.Msg);
            // The same ticket is saved twice, under order numbers 1 and 2 for its MCID.
            Assert.True(PosBussiness.SaveOpeningOrderInfo(request, ticket, out msgInfo), msgInfo?.Msg);

            var saved = new { MCID = ticket.mcId, SP_ID = goodsId };
            Assert.Equal(1, Db.Count("select * from JDSALEDD where JLBH = 1 and MCID = :MCID", saved));
            // "SP_ID − key in (0, 1)" covers both goods lines. The goods keys are new, so the
            // second save (JLBH 2) is left out.
            Assert.Equal(2, Db.Count("select * from JDSALEDD_SP where JLBH = 1 and SP_ID - :SP_ID in (0, 1)", saved));
            // One FPC row per unit: 3 for the first goods, whose SaleCount is 3, and 3 + 1 = 4 for
            // both lines.
            Assert.Equal(3, Db.Count("select * from JDSALEDD_SP_FPC where JLBH = 1 and SP_ID = :SP_ID", saved));
            Assert.Equal(4, Db.Count("select * from JDSALEDD_SP_FPC where JLBH = 1 and SP_ID - :SP_ID in (0, 1)", saved));
            Assert.Equal(1, Db.Count("select * from JDSALEDD where JLBH = 2 and MCID = :MCID", saved));
        }

        [Fact]
        public void ProcedureHelpers_RunTheProceduresFromParameterText()
        {
            IDataProvider provider = DbHelper.PosProvider();
            DbHelper.BeginTransaction(provider);
            try
            {
                Assert.True(PosBussiness.ProcMake_WLSHD_old(provider, "POS01", 15, out MsgInfo msgInfo), msgInfo?.Msg);
                Assert.True(PosBussiness.ProcMake_SSXZ_old(provider, "POS01", 15, out msgInfo), msgInfo?.Msg);

                // PROCXSJL with the parameter names that ProcXSJL's text gives, recording what it gets
                DbHelper.InsertOrUpdateSql(provider, "DROP PROCEDURE PROCXSJL; CREATE PROCEDURE PROCXSJL(p_SKTNO VARCHAR, p_JLBH NUMERIC)"
                    + " LANGUAGE plpgsql AS $$ BEGIN INSERT INTO XSJL(SKTNO, JLBH) VALUES (p_SKTNO, p_JLBH); END $$", new { });
                Assert.True(PosBussiness.ProcXSJL(provider, "POS01", 15, out msgInfo), msgInfo?.Msg);
                // The read uses the same provider, so it sees the row that is not yet committed.
                Assert.Equal(1, provider.Select("select * from XSJL where SKTNO = 'POS01' and JLBH = 15", new { }).Rows.Count);
            }
            finally
            {
                DbHelper.RollBackTransaction(provider);
            }
        }

        [Fact]
        public void ProcMake_SSXZ_FailsWithTheTextThatTheProcedureGives()
        {
            IDataProvider provider = DbHelper.PosProvider();
            DbHelper.BeginTransaction(provider);
            try
            {
                // This Make_SSXZ returns text in its output parameter. Both the old helper and the
                // new one must fail and end their message with that text.
                DbHelper.InsertOrUpdateSql(provider, "CREATE OR REPLACE PROCEDURE Make_SSXZ(p_SKTNO VARCHAR, p_SKTJLBH NUMERIC, OUT p_STR VARCHAR)"
                    + " LANGUAGE plpgsql AS $$ BEGIN SELECT 'no stock' INTO p_STR; END $$", new { });
                Assert.False(PosBussiness.ProcMake_SSXZ_old(provider, "POS01", 15, out MsgInfo msgInfo));
                Assert.EndsWith("保存(Make_SSXZ)失败！no stock", msgInfo.Msg);
                Assert.False(PosBussiness.ProcMake_SSXZ(provider, "POS01", 15, out msgInfo));
                Assert.EndsWith("保存(Make_SSXZ)失败！no stock", msgInfo.Msg);
            }
            finally
            {
                DbHelper.RollBackTransaction(provider);
            }
        }

        [Theory]
        [InlineData(0, 3)]
        [InlineData(1, 21)]
        public void SaveOpeningOrderInfo_TakesTheDistributionCentreByShippingDepartment(int shippingDepartment, int pszx)
        {
            OpeningOrderSaveTicket ticket = Ticket(shippingDepartment, out P_Innner_Request request, out int goodsId);
            Assert.True(PosBussiness.SaveOpeningOrderInfo(request, ticket, out MsgInfo msgInfo), msgInfo?.Msg);

            var line = new { SP_ID = goodsId, PSZX = pszx };
            // The first goods line and its 3 FPC rows carry the PSZX that was chosen.
            Assert.Equal(1, Db.Count("select * from JDSALEDD_SP where SP_ID = :SP_ID and PSZX = :PSZX", line));
            Assert.Equal(3, Db.Count("select * from JDSALEDD_SP_FPC where SP_ID = :SP_ID and PSZX = :PSZX", line));
        }

        private static OpeningOrderSaveTicket Ticket(int shippingDepartment, out P_Innner_Request request, out int goodsId)
        {
            request = new P_Innner_Request { StoreId = "S" + Db.NewKey() };
            goodsId = Db.NewKey() / 2;
            OpeningOrderSaveTicket ticket = new OpeningOrderSaveTicket
            {
                mcId = Db.NewKey(), personId = 8001, personName = "张三", personDeptId = 21, pszx = 3,
            };
            // The ticket's distribution info and goods list are written into directly, without
            // being created here.
            ticket.goodsDistributionInfo.recvUserName = "李四";
            ticket.goodsDistributionInfo.deliveryDate = new DateTime(2026, 12, 16, 9, 0, 0);
            ticket.goodsDistributionInfo.shippingDepartment = shippingDepartment;
            // SaleMoney is in fen: 3 × 140000 = 420000.
            ticket.GoodList.Add(new JDGoods { Id = goodsId, CrmInx = 9000001, SaleCount = 3, Price = 150000, SalePrice = 140000, SaleMoney = 420000, DeptId = 21 });
            ticket.GoodList.Add(new JDGoods { Id = goodsId + 1, CrmInx = 9000002, SaleCount = 1, Price = 70000, SalePrice = 70000, SaleMoney = 70000, DeptId = 22 });
            return ticket;
        }
    }
}
