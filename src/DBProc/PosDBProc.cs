/*
 * Reads one interface's configuration row and hands out per-store, per-table sequence numbers kept
 * in BHZT. GetInterfaceParam builds a parameterized query, optionally narrowed by machine number
 * and store, copies the best-ranked row into an InterfaceParam and reports failure through msg.
 * UpdateBHZT bumps or creates a counter row inside one transaction on a single provider, reads the
 * new value back, then commits. It returns an empty string on failure. The two methods share no
 * state.
 */
using CommonService;
using CommonService.Utils.Db;
using EvteNex.Data;
using EvteNex.InnerData;
using DataProvider;
using System;
using System.Data;
using System.Text;

namespace EvteNex.DBProc
{
    public class PosDBProc
    {
        /// <summary>
        /// 获取接口参数
        /// </summary>
        public static bool GetInterfaceParam(P_Innner_Request reqObj, out InterfaceParam res, out string msg)
        {
            // Outputs are assigned up front so every return path has them set; res stays null
            // unless a matching row is reached.
            msg = string.Empty;
            res = null;

            StringBuilder sbSql = new StringBuilder();
            try
            {
                // A null or non-numeric InterfaceId ends in the catch block below.
                int id = int.Parse(reqObj.InterfaceId);
                // The parsed id only validates the input; the query binds the original string.
                sbSql.Append("select ID,NAME,APPKEY,APPSECRET,URL,VAL1,VAL2,VAL3,VAL4,VAL5 from POS_INTERFACE WHERE ID=:ID ");
                if (!string.IsNullOrEmpty(reqObj.Sktno))
                {
                    // A row whose VAL1 is -1 also matches, so it stands for any machine; the store
                    // filter below treats FDBH -1 the same way.
                    sbSql.Append(" AND (VAL1=:SKTNO OR VAL1=:SKTNO1) ");
                }
                if (!string.IsNullOrEmpty(reqObj.StoreId))
                {
                    sbSql.Append(" AND (FDBH=:FDBH OR FDBH=:FDBH1) ");
                }
                // The ORDER BY is always added, even when the filters are not; when Sktno or
                // StoreId is null, no column equals it, so that key ranks every row alike.
                sbSql.Append(" ORDER BY CASE VAL1 WHEN :SKTNO THEN 0 ELSE 1 END, CASE FDBH WHEN :FDBH THEN 0 ELSE 1 END ");
                // Example: InterfaceId "7", Sktno "003", StoreId null filters ID=7 and VAL1 in
                // ('003', -1) with no store condition, and a '003' row sorts ahead of a -1 row.
                object oParam = new { ID = reqObj.InterfaceId, SKTNO = reqObj.Sktno, SKTNO1 = -1, FDBH = reqObj.StoreId, FDBH1 = -1 };
                DataTable dt = DbHelper.SelectAll(sbSql.ToString(), oParam);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If several rows match, such as one exact row and one -1 row, the first row
                    // is taken: the exact machine first, then the exact store.
                    res = new InterfaceParam();
                    // Id comes from the parsed input rather than the row's ID column.
                    res.Id = id;
                    res.Name = DbUtils.GetString(dt.Rows[0]["NAME"]);
                    res.Url = DbUtils.GetString(dt.Rows[0]["URL"]);
                    res.Appkey = DbUtils.GetString(dt.Rows[0]["APPKEY"]);
                    res.Appsecret = DbUtils.GetString(dt.Rows[0]["APPSECRET"]);
                    res.Val1 = DbUtils.GetString(dt.Rows[0]["VAL1"]);
                    res.Val2 = DbUtils.GetString(dt.Rows[0]["VAL2"]);
                    res.Val3 = DbUtils.GetString(dt.Rows[0]["VAL3"]);
                    res.Val4 = DbUtils.GetString(dt.Rows[0]["VAL4"]);
                    res.Val5 = DbUtils.GetString(dt.Rows[0]["VAL5"]);
                }
                else
                {
                    msg = "此接口参数未定义";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                msg = "查询接口参数异常:" + ex.Message;
                LogHelper.Info(msg + ":" + ex.Message, "");
                return false;
            }
        }

        /// <summary>
        /// 获取并更新交易小票号(独立的小票流水开单使用)
        /// </summary>
        public static string UpdateBHZT(string storeId, string TblName)
        {
            string bhzt = "";
            // Upper-casing makes "jd" and "JD" share one counter row; a null TblName throws here,
            // outside the try.
            TblName = TblName.ToUpper();

            #region 更新京东开单小票编号流水
            IDataProvider pro = DbHelper.PosProvider();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                DbHelper.BeginTransaction(pro);

                sbSql.Length = 0;
                sbSql.Append(" update BHZT set REC_NUM=REC_NUM+1");
                sbSql.Append(" where FDBH =:FDBH AND TBLNAME=:TBLNAME");
                object para = new { FDBH = storeId, TBLNAME = TblName };
                // The update is tried first, and a result of zero or less means no counter row
                // exists yet, so one is inserted starting at 1. Example: the first call for store
                // "01" and table "JD" inserts 1 and returns "1"; the next call updates it to 2 and
                // returns "2".
                if (DbHelper.InsertOrUpdateSql(pro, sbSql.ToString(), para) <= 0)
                {
                    sbSql.Length = 0;
                    sbSql.Append("insert into BHZT(TBLNAME, REC_NUM, FDBH)");
                    sbSql.Append(" values (:TBLNAME, :REC_NUM, :FDBH)");
                    para = new { FDBH = storeId, TBLNAME = TblName, REC_NUM = 1 };
                    if (DbHelper.InsertOrUpdateSql(pro, sbSql.ToString(), para) <= 0)
                    {
                        // If the insert also fails, the transaction is undone and the empty result
                        // is returned.
                        DbHelper.RollBackTransaction(pro);
                        return bhzt;
                    }
                }
                // The read-back runs through pro before the commit, while the updated row is
                // still locked, so no other caller can draw in between.
                sbSql.Length = 0;
                sbSql.Append("select REC_NUM from BHZT where TBLNAME=:TBLNAME AND FDBH=:FDBH ");
                para = new { FDBH = storeId, TBLNAME = TblName };
                DataTable dt = DbHelper.SelectAll(pro, sbSql.ToString(), para);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If the select finds no row, bhzt stays empty, but the transaction is still
                    // committed.
                    bhzt = DbUtils.GetString(dt.Rows[0]["REC_NUM"]);
                }
                DbHelper.CommitTransaction(pro);
            }
            catch (Exception ex)
            {
                // Any exception yields an empty number and undoes the increment, so callers must
                // treat "" as failure.
                bhzt = "";
                LogHelper.Error("UpdateBHZT-异常", storeId + TblName, ex, "");
                DbHelper.RollBackTransaction(pro);
            }
            #endregion
            return bhzt;
        }
    }
}
