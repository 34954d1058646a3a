/*
 * Saves an appliance sale order in the tables JDSALEDD, JDSALEDD_SP and JDSALEDD_SP_FPC. The
 * second SaveOpeningOrderInfo overload also writes the matching cash-register sale records (XSJL,
 * XSJLC, XSJLC_ZK, XSJLM, XSJLT) and then runs the PROCXSJL, Make_WLSHD and Make_SSXZ procedures.
 * Each overload first reserves an order number through PosDBProc.UpdateBHZT and then opens a
 * transaction on one IDataProvider. The second overload hands that same provider to helper
 * methods, each of which reports through a bool and an out MsgInfo. A false result makes the
 * overload return, and its finally block then commits or rolls back depending on the flag. An
 * insert counts as failed unless DbHelper.InsertOrUpdateSql reports exactly one affected row.
 */
using CommonService;
using CommonService.PubData;
using CommonService.Utils;
using CommonService.Utils.Common;
using CommonService.Utils.Db;
using EvteNex.Data;
using EvteNex.DBProc;
using EvteNex.InnerData;
using DataProvider;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace EvteNex.Bussiness
{
    /// <summary>
    /// Holds no fields. Every method is static, and all state travels through the parameters and
    /// the shared IDataProvider.
    /// </summary>
    public class PosBussiness
    {
        /// <summary>
        /// 电子小票开单
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveOpeningOrderInfo(P_Innner_Request reqObj, OpeningOrderSaveTicket req, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            // One builder is reused for every statement, and each statement clears it with Length
            // = 0 before appending its SQL.
            StringBuilder sbSql = new StringBuilder();
            //后台获取电子小票流水
            string strBHZT1 = "";
            // The numbering key is "JDSALEDD" plus the machine id padded to at least two digits.
            // For example, mcId 7 gives "JDSALEDD07", and mcId 123 gives "JDSALEDD123" because
            // PadLeft never truncates.
            string BH = "JDSALEDD";
            int posId = req.mcId;
            // The call sits before the try, so an exception from it reaches the caller directly
            // instead of becoming a MsgInfo.
            strBHZT1 = PosDBProc.UpdateBHZT(reqObj.StoreId, BH + posId.ToString().PadLeft(2, '0'));
            object paramObj;
            // The POS provider is fetched once and carries both the transaction and every insert
            // below.
            IDataProvider _dataProvider = DbHelper.PosProvider();
            try
            {
                // flag stays false until the last row is written. Any early return or exception
                // therefore leaves it false, and the finally rolls back.
                DbHelper.BeginTransaction(_dataProvider);

                //保存电子小票
                sbSql.Length = 0;
                // JLBH is the reserved order number. Money fields pass through
                // CommonUtils.MoneyToString, and DJSJ takes the local time of this process.
                sbSql.Append("insert into JDSALEDD(JLBH,LXR,SHDZ,SHRQ,GDDH,SJDH,BZ,DJR,DJRMC,DJSJ,SHFY,ZFFS,SHQY,SHFS,MCID,CHFS,SHLX,YDFS,AZQY,BJ_AZ,FXMZH,BJ_MFAZ,DJJE)");
                sbSql.Append("values (:JLBH,:LXR,:SHDZ,:SHRQ,:GDDH,:SJDH,:BZ,:DJR,:DJRMC,:DJSJ,:SHFY,:ZFFS,:SHQY,:SHFS,:MCID,:CHFS,:SHLX,:YDFS,:AZQY,:BJ_AZ,:FXMZH,:BJ_MFAZ,:DJJE)");
                paramObj = new
                {
                    JLBH = strBHZT1,
                    LXR = req.goodsDistributionInfo.recvUserName,
                    SHDZ = req.goodsDistributionInfo.recvAddress,
                    SHRQ = req.goodsDistributionInfo.deliveryDate,
                    GDDH = req.goodsDistributionInfo.recvTelephone,
                    SJDH = req.goodsDistributionInfo.recvMobilephone,
                    BZ = req.goodsDistributionInfo.remark,
                    DJR = req.personId,
                    DJRMC = req.personName,
                    DJSJ = DateTime.Now,
                    SHFY = CommonUtils.MoneyToString(req.goodsDistributionInfo.deliveryExpense),
                    ZFFS = req.goodsDistributionInfo.paymentStyle,//送货方式ID
                    SHQY = req.goodsDistributionInfo.districtCode,//自提无或者送货区域
                    SHFS = req.goodsDistributionInfo.deliveryMode,
                    MCID = req.mcId,//销售机号
                    CHFS = req.goodsDistributionInfo.shippingDepartment,//出货部门
                    SHLX = req.goodsDistributionInfo.deliveryRoute,//送货路线线路
                    YDFS = req.goodsDistributionInfo.pressureMode,//压单方式1-订货额，0-送货费，2-应收额
                    AZQY = req.goodsDistributionInfo.installArea,
                    BJ_AZ = req.goodsDistributionInfo.installFlag,
                    FXMZH = req.recommendNameCode,//推荐人编码
                    BJ_MFAZ = req.goodsDistributionInfo.installFreeFlag,
                    DJJE = CommonUtils.MoneyToString(req.goodsDistributionInfo.depositAmt),
                };
                // Exactly one row must be inserted. Any other count aborts the order with an E2001
                // message, and the early return still runs the finally, which rolls back.
                if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                {
                    {
                        msgInfo = ErrorMsg.E2001("家电开单", "保存(JDSALEDD)失败！", "");
                        return false;
                    }
                }
                //保存商品明细
                int pSZX = 0;
                // The distribution centre written to every item row depends on the shipping
                // department. A value of 0 takes req.pszx, 1 takes the clerk's department id, and
                // any other value leaves 0.
                if (req.goodsDistributionInfo.shippingDepartment == 0)
                {
                    pSZX = req.pszx;
                }
                else if (req.goodsDistributionInfo.shippingDepartment == 1)
                {
                    pSZX = req.personDeptId;
                }
                // Each goods line produces one JDSALEDD_SP row keyed by its CrmInx, followed by
                // one JDSALEDD_SP_FPC row per unit sold.
                foreach (JDGoods good in req.GoodList)
                {
                    sbSql.Length = 0;
                    // SHSL carries the sold count as text, and YTHSL is written as 0 for a new
                    // order.
                    sbSql.Append("insert into JDSALEDD_SP(JLBH,INX,SP_ID,SPJX,PSZX,DEPTID,SHSL,LSDJ,XSDJ,XSJE,ZKJE,YTHSL,JSM,ZDLSDJ1,ZDLSDJ2)");
                    sbSql.Append("values(:JLBH,:INX,:SP_ID,:SPJX,:PSZX,:DEPTID,:SHSL,:LSDJ,:XSDJ,:XSJE,:ZKJE,:YTHSL,:JSM,:ZDLSDJ1,:ZDLSDJ2)");
                    paramObj = new
                    {
                        JLBH = strBHZT1,
                        INX = good.CrmInx,
                        SP_ID = good.Id,
                        SPJX = good.Spjx.jlbh,
                        PSZX = pSZX,
                        DEPTID = good.DeptId,
                        SHSL = good.SaleCount.ToString(),
                        LSDJ = CommonUtils.MoneyToString(good.Price),
                        XSDJ = CommonUtils.MoneyToString(good.SalePrice),
                        XSJE = CommonUtils.MoneyToString(good.SaleMoney),
                        ZKJE = CommonUtils.MoneyToString(good.Discount),
                        YTHSL = 0,
                        JSM = good.GoodBodyCode,//货品的json字符
                        ZDLSDJ1 = CommonUtils.MoneyToString(good.OneFixedPrice),
                        ZDLSDJ2 = CommonUtils.MoneyToString(good.TwoFixedPrice),
                    };
                    if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                    {
                        {
                            msgInfo = ErrorMsg.E2001("家电开单", "保存(JDSALEDD_SP)失败！", "");
                            return false;
                        }
                    }

                    //保存每份商品
                    int inx = 0;
                    // inx restarts at 0 for every goods line. A line with SaleCount 3 writes FPC
                    // rows with INX 0, 1 and 2, each with SPSL 1, and a SaleCount of 0 or less
                    // writes none.
                    for (int i = 0; i < good.SaleCount; i++)
                    {
                        sbSql.Length = 0;
                        sbSql.Append("insert into JDSALEDD_SP_FPC(JLBH,INX,SP_ID,SPJX,PSZX,DEPTID,SPSL,LSDJ,XSDJ,YCLBJ,HQJE)");
                        sbSql.Append("values(:JLBH,:INX,:SP_ID,:SPJX,:PSZX,:DEPTID,:SPSL,:LSDJ,:XSDJ,:YCLBJ,:HQJE)");
                        // Each unit row repeats the item's list and sale prices, with YCLBJ and
                        // HQJE both starting at 0.
                        paramObj = new
                        {
                            JLBH = strBHZT1,
                            INX = inx,
                            SP_ID = good.Id,
                            SPJX = good.Spjx.jlbh,
                            PSZX = pSZX,
                            DEPTID = good.DeptId,
                            SPSL = 1,
                            LSDJ = CommonUtils.MoneyToString(good.Price),
                            XSDJ = CommonUtils.MoneyToString(good.SalePrice),
                            YCLBJ = 0,
                            HQJE = 0
                        };
                        if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                        {
                            {
                                msgInfo = ErrorMsg.E2001("家电开单", "保存(JDSALEDD_SP_FPC)失败！", "");
                                return false;
                            }
                        }
                        inx++;
                    }
                }
                // This line is reached only when every insert returned one row, and setting flag
                // here is what makes the finally commit.
                flag = true;
            }
            catch (Exception ex)
            {
                // The exception becomes an E1002 message while flag is still false, so the finally
                // rolls back before false is returned.
                msgInfo = ErrorMsg.E1002("家电开单", "保存异常", ex, "");
                return false;
            }
            finally
            {
                // The finally runs for every exit from the try, including the early returns, so
                // the transaction is ended with either a commit or a rollback.
                if (flag == true)
                {
                    DbHelper.CommitTransaction(_dataProvider);
                }
                else
                {
                    DbHelper.RollBackTransaction(_dataProvider);
                }
            }
            return flag;
        }
        /// <summary>
        /// 电子小票开单
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveOpeningOrderInfo(JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            //后台获取电子小票流水
            string strBHZT1 = "";
            string BH = "JDSALEDD";

            // This uses the same numbering scheme as the other overload but is keyed by the store
            // id string, so storeId "5" gives "JDSALEDD05". An empty result stops the order before
            // any transaction is opened.
            strBHZT1 = PosDBProc.UpdateBHZT(ticketInfo.storeId, BH + ticketInfo.storeId.PadLeft(2, '0'));
            if (string.IsNullOrEmpty(strBHZT1))
            {
                msgInfo = ErrorMsg.E2001("家电开单", "开单号获取失败！", "");
                return flag;
            }
            // The number is written back into ticketInfo.orderNo, which later helpers read as JLBH
            // or XSDD_JLBH. int.Parse sits outside the try, so a non-numeric value throws to the
            // caller, and a parsed value of 0 or less is rejected just below.
            ticketInfo.orderNo = int.Parse(strBHZT1);
            if (ticketInfo.orderNo <= 0)
            {
                msgInfo = ErrorMsg.E2001("家电开单", "开单号读取失败！", "");
                return flag;
            }

            IDataProvider _dataProvider = DbHelper.PosProvider();
            try
            {
                // The steps run in a fixed order: order header, order items with their per-unit
                // rows, sale record header, sale items with discounts, payments, salespeople, and
                // finally the three procedures. Each helper receives the provider the transaction
                // was begun on, and a false return skips every later step.
                DbHelper.BeginTransaction(_dataProvider);
                flag = SaveJDSALEDD(_dataProvider, ticketInfo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }
                flag = SaveJDSALEDD_SPAndJDSALEDD_SP_FPC(_dataProvider, ticketInfo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }

                flag = SaveXSJL(_dataProvider, ticketInfo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }

                flag = SaveXSJLC(_dataProvider, ticketInfo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }

                flag = SaveXSJLM(_dataProvider, ticketInfo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }

                flag = SaveXSJLT(_dataProvider, ticketInfo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }

                // The procedures run only after every insert above has succeeded. They receive the
                // cashier number and flow number that key the XSJL rows just written.
                flag = ProcXSJL_801(_dataProvider, ticketInfo.cashierNo, ticketInfo.flowNo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }

                //修改后的加到业务运行流程
                flag = ProcMake_WLSHD(_dataProvider, ticketInfo.cashierNo, ticketInfo.flowNo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }
                // Make_SSXZ is the last step. Its false return also covers a non-empty p_STR text
                // from the procedure, which rolls back everything written so far.
                flag = ProcMake_SSXZ(_dataProvider, ticketInfo.cashierNo, ticketInfo.flowNo, out msgInfo);
                if (flag == false)
                {
                    return flag;
                }
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存异常", ex, "");
                return false;
            }
            finally
            {
                // The outcome depends on flag alone, as left by the last step that returned a
                // value before control reached the finally.
                if (flag == true)
                {
                    DbHelper.CommitTransaction(_dataProvider);
                }
                else
                {
                    DbHelper.RollBackTransaction(_dataProvider);
                }
            }
            return flag;
        }

        /// <summary>
        /// 保存小票明细
        /// </summary>
        /// <returns></returns>
        public static bool SaveJDSALEDD(IDataProvider _dataProvider, JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            // This method inserts the order header on the caller's provider and neither begins nor
            // ends a transaction, so the caller decides between commit and rollback.
            msgInfo = null;
            bool flag = false;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                sbSql.Length = 0;
                // Compared with the first overload, the column list has no install or recommender
                // columns. MCID takes the store id, and JLBH takes the number already parsed into
                // orderNo.
                sbSql.Append("insert into JDSALEDD(JLBH,LXR,SHDZ,SHRQ,GDDH,SJDH,BZ,DJR,DJRMC,DJSJ,SHFY,ZFFS,SHQY,SHFS,MCID,CHFS,YDFS,DJJE)");
                sbSql.Append("values (:JLBH,:LXR,:SHDZ,:SHRQ,:GDDH,:SJDH,:BZ,:DJR,:DJRMC,:DJSJ,:SHFY,:ZFFS,:SHQY,:SHFS,:MCID,:CHFS,:YDFS,:DJJE)");
                paramObj = new
                {
                    JLBH = ticketInfo.orderNo,
                    LXR = ticketInfo.deliveryInfo.recvUserName,
                    SHDZ = ticketInfo.deliveryInfo.recvAddress,
                    SHRQ = ticketInfo.deliveryInfo.deliveryDate,
                    GDDH = ticketInfo.deliveryInfo.recvTelephone,
                    SJDH = ticketInfo.deliveryInfo.recvMobilephone,
                    BZ = ticketInfo.deliveryInfo.remark,
                    DJR = ticketInfo.personID,
                    DJRMC = ticketInfo.personName,
                    DJSJ = DateTime.Now,
                    SHFY = CommonUtils.MoneyToString(ticketInfo.deliveryInfo.deliveryExpense),
                    ZFFS = ticketInfo.deliveryInfo.paymentStyle,//送货方式ID
                    SHQY = ticketInfo.deliveryInfo.districtCode,//自提无或者送货区域
                    SHFS = ticketInfo.deliveryInfo.deliveryMode,
                    MCID = ticketInfo.storeId,//销售机号
                    CHFS = ticketInfo.deliveryInfo.shippingDepartment,//出货部门
                    SHLX = ticketInfo.deliveryInfo.deliveryRoute,//送货路线线路
                    YDFS = ticketInfo.deliveryInfo.pressureMode,//压单方式1-订货额，0-送货费，2-应收额
                    DJJE = CommonUtils.MoneyToString(ticketInfo.deliveryInfo.depositAmt)
                };
                // As elsewhere, anything other than one inserted row is a failure reported through
                // E2001.
                if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                {
                    {
                        msgInfo = ErrorMsg.E2001("家电开单", "保存(JDSALEDD)失败！", "");
                        return false;
                    }
                }
                flag = true;
            }
            catch (Exception ex)
            {
                // Exceptions are caught here and turned into an E1002 message, so the caller sees
                // a plain false rather than a thrown exception.
                msgInfo = ErrorMsg.E1002("家电开单", "保存(JDSALEDD)异常", ex, "");
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 保存JDSALEDD_SP、JDSALEDD_SP_FPC
        /// </summary>
        /// <param name="_dataProvider"></param>
        /// <param name="ticketInfo"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveJDSALEDD_SPAndJDSALEDD_SP_FPC(IDataProvider _dataProvider, JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                // An empty goodsList inserts nothing and still returns true.
                foreach (JD_PosGoodsItemInfo good in ticketInfo.goodsList)
                {
                    sbSql.Length = 0;
                    // SKTNO and SKTNOJLBH tie each item row to the cashier number and flow number
                    // of the sale record saved later in the same transaction. PSZX comes from the
                    // ticket rather than from a per-department choice.
                    sbSql.Append("insert into JDSALEDD_SP(JLBH,SKTNO,SKTNOJLBH,INX,SP_ID,SPJX,PSZX,DEPTID,SHSL,LSDJ,XSDJ,XSJE,ZKJE,YTHSL,JSM,ZDLSDJ1,ZDLSDJ2)");
                    sbSql.Append("values(:JLBH,:SKTNO,:SKTNOJLBH,:INX,:SP_ID,:SPJX,:PSZX,:DEPTID,:SHSL,:LSDJ,:XSDJ,:XSJE,:ZKJE,:YTHSL,:JSM,:ZDLSDJ1,:ZDLSDJ2)");
                    paramObj = new
                    {
                        JLBH = ticketInfo.orderNo,
                        SKTNO = ticketInfo.cashierNo,
                        SKTNOJLBH = ticketInfo.flowNo,
                        INX = good.crmInx,
                        SP_ID = good.id,
                        SPJX = good.spjx,
                        PSZX = ticketInfo.pszx,
                        DEPTID = good.deptId,
                        SHSL = good.count.ToString(),
                        LSDJ = CommonUtils.MoneyToString(good.price),
                        XSDJ = CommonUtils.MoneyToString(good.salePrice),
                        XSJE = CommonUtils.MoneyToString(good.amount),
                        ZKJE = CommonUtils.MoneyToString(good.discount),
                        YTHSL = 0,
                        JSM = good.goodsBodyCode,//货品的json字符
                        ZDLSDJ1 = CommonUtils.MoneyToString(good.oneFixedPrice),
                        ZDLSDJ2 = CommonUtils.MoneyToString(good.twoFixedPrice),
                    };
                    if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                    {
                        {
                            msgInfo = ErrorMsg.E2001("家电开单", "保存(JDSALEDD_SP)失败！", "");
                            return false;
                        }
                    }

                    //拆分明细，一件拆一行
                    for (int i = 0; i < good.count; i++)
                    {
                        // INX here is the loop counter, so the per-unit rows of each goods line
                        // are numbered from 0. A count of 2 gives INX 0 and 1, and a count of 0 or
                        // less writes no FPC rows.
                        sbSql.Length = 0;
                        sbSql.Append("insert into JDSALEDD_SP_FPC(JLBH,INX,SP_ID,SPJX,PSZX,DEPTID,SPSL,LSDJ,XSDJ,YCLBJ,HQJE)");
                        sbSql.Append("values(:JLBH,:INX,:SP_ID,:SPJX,:PSZX,:DEPTID,:SPSL,:LSDJ,:XSDJ,:YCLBJ,:HQJE)");
                        paramObj = new
                        {
                            JLBH = ticketInfo.orderNo,
                            INX = i,
                            SP_ID = good.id,
                            SPJX = good.spjx,
                            PSZX = ticketInfo.pszx,
                            DEPTID = good.deptId,
                            SPSL = 1,
                            LSDJ = CommonUtils.MoneyToString(good.price),
                            XSDJ = CommonUtils.MoneyToString(good.salePrice),
                            YCLBJ = 0,
                            HQJE = 0
                        };
                        if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                        {
                            {
                                msgInfo = ErrorMsg.E2001("家电开单", "保存(JDSALEDD_SP_FPC)失败！", "");
                                return false;
                            }
                        }
                    }

                }
                flag = true;
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存(JDSALEDD_SP)异常", ex, "");
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 保存XSJL
        /// </summary>
        /// <param name="_dataProvider"></param>
        /// <param name="ticketInfo"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveXSJL(IDataProvider _dataProvider, JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            // THFHR and vipID start at -1 and vipType at "-1", and each is replaced only when the
            // ticket supplies a usable value.
            int THFHR = -1;//填单员
            int vipID = -1;//会员ID
            string vipType = "-1";//会员类型
            // Only a negative total copies the clerk id into THFHR. This int.Parse is outside the
            // try, so a non-numeric personID throws out of this method.
            if (ticketInfo.totalMoney < 0)
            {
                THFHR = int.Parse(ticketInfo.personID);
            }
            // A vip id of 0 or less keeps the -1 default.
            if (ticketInfo.vipid > 0)
            {
                vipID = ticketInfo.vipid;
            }
            if (!string.IsNullOrEmpty(ticketInfo.vipType))
            {
                vipType = ticketInfo.vipType;
            }
            // A missing old cashier number is replaced with an empty string on ticketInfo itself,
            // so the caller sees the change too.
            if (string.IsNullOrEmpty(ticketInfo.cashierNoOld))
            {
                ticketInfo.cashierNoOld = "";
            }
            try
            {
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                sbSql.Length = 0;
                sbSql.Append("INSERT INTO XSJL(SKTNO,JLBH,JYSJ,JZRQ,SKY,VIPTYPE,VIPID,XSJE,THFHR,SKTNO_OLD,JLBH_OLD ");
                // For version "805" both the XFJLID column and its placeholder are left out of the
                // statement, while any other version writes XFJLID 0. A null version makes Equals
                // throw, which the catch turns into an E1002 message.
                if (!ticketInfo.version.Equals("805"))
                {
                    sbSql.Append(",XFJLID ");
                }
                sbSql.Append(") VALUES (:SKTNO,:JLBH,:JYSJ,:JZRQ,:SKY,:VIPTYPE,:VIPID,:XSJE,:THFHR,:SKTNO_OLD,:JLBH_OLD ");
                if (!ticketInfo.version.Equals("805"))
                {
                    sbSql.Append(",:XFJLID  ");
                }
                sbSql.Append(" ) ");
                paramObj = new
                {
                    SKTNO = ticketInfo.cashierNo,
                    JLBH = ticketInfo.flowNo,
                    JYSJ = ticketInfo.saleTime,
                    JZRQ = ticketInfo.jzrq,
                    SKY = ticketInfo.personID,
                    VIPTYPE = vipType,
                    VIPID = vipID,
                    XSJE = CommonUtils.MoneyToDouble(ticketInfo.totalMoney),
                    THFHR = THFHR,
                    SKTNO_OLD = ticketInfo.cashierNoOld,
                    JLBH_OLD = ticketInfo.flowNoOld.ToString(),
                    XFJLID = 0, //一体机收银程序没有做消费记录             
                };
                // Success is decided by exactly one inserted row, with failure reported through
                // E2001.
                if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) == 1)
                {
                    flag = true;
                }
                else
                {
                    msgInfo = ErrorMsg.E2001("家电开单", "保存(XSJL)失败！", "");
                }
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存(xsjl)异常", ex, "");
                flag = false;
            }
            return flag;

        }
        /// <summary>
        /// 保存XSJLC
        /// </summary>
        /// <param name="_dataProvider"></param>
        /// <param name="ticketInfo"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveXSJLC(IDataProvider _dataProvider, JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                // flag is set only inside the loop. An empty goodsList therefore returns false
                // with msgInfo still null, and the caller then rolls back.
                for (int i = 0; i <= ticketInfo.goodsList.Count - 1; i++)
                {
                    sbSql.Length = 0;
                    sbSql.Append("insert into XSJLC(SKTNO,JLBH,TCKT_INX,INX,SP_ID,BARCODE,LSDJ,XSSL,XSJE,ZKJE,YHJE,DEPTID,SPJX,XSDD_JLBH)");
                    sbSql.Append("values (:SKTNO,:JLBH,:TCKT_INX,:INX,:SP_ID,:BARCODE,:LSDJ,:XSSL,:XSJE,:ZKJE,:YHJE,:DEPTID,:SPJX,:XSDD_JLBH)");
                    // TCKT_INX and INX come from the goods item and are the same keys SaveXSJLC_ZK
                    // writes on the item's discount rows. XSDD_JLBH links the row to the order
                    // number.
                    paramObj = new
                    {
                        SKTNO = ticketInfo.cashierNo,
                        JLBH = ticketInfo.flowNo,
                        TCKT_INX = ticketInfo.goodsList[i].tickInx,
                        INX = ticketInfo.goodsList[i].inx,
                        SP_ID = ticketInfo.goodsList[i].id,
                        BARCODE = ticketInfo.goodsList[i].barcode,
                        LSDJ = CommonUtils.MoneyToString(ticketInfo.goodsList[i].price),
                        XSSL = ticketInfo.goodsList[i].count.ToString(),
                        XSJE = CommonUtils.MoneyToString(ticketInfo.goodsList[i].amount),
                        ZKJE = CommonUtils.MoneyToString(ticketInfo.goodsList[i].discount),
                        YHJE = CommonUtils.MoneyToString(ticketInfo.goodsList[i].preferentialAmount),
                        DEPTID = ticketInfo.goodsList[i].deptId,
                        SPJX = ticketInfo.goodsList[i].spjx,
                        XSDD_JLBH = ticketInfo.orderNo
                    };

                    if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                    {
                        {
                            msgInfo = ErrorMsg.E2001("家电开单", "保存(XSJL)失败！", "");
                            return false;
                        }
                    }

                    // The item's discount rows are written right after its XSJLC row. On failure,
                    // the msgInfo set by SaveXSJLC_ZK is the one the caller receives.
                    if (!SaveXSJLC_ZK(_dataProvider, ticketInfo.cashierNo, ticketInfo.flowNo, ticketInfo.goodsList[i], out msgInfo))
                    {
                        return false;
                    }

                    flag = true;
                }
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存(xsjl)异常", ex, "");
                flag = false;
            }
            return flag;

        }
        /// <summary>
        /// 保存XSJLC_ZK
        /// </summary>
        /// <param name="_dataProvider"></param>
        /// <param name="ticketInfo"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveXSJLC_ZK(IDataProvider _dataProvider, string cashierNo, int flowNo, JD_PosGoodsItemInfo goodsItem, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            try
            {
                //折扣列表为空，则直接返回
                if (goodsItem.discList == null || goodsItem.discList.Count <= 0)
                {
                    return true;
                }
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                // One row is written per discount, and each carries the parent item's TCKT_INX and
                // INX so it lines up with the XSJLC row just inserted. JLBH is passed as text
                // here.
                for (int i = 0; i <= goodsItem.discList.Count - 1; i++)
                {
                    //为商品添加折扣
                    sbSql.Length = 0;
                    sbSql.Append("INSERT INTO XSJLC_ZK(SKTNO, JLBH,TCKT_INX,INX,ZKLX,ZKJE,ZKL,REFNO)");
                    sbSql.Append("VALUES (:SKTNO,:JLBH,:TCKT_INX,:INX,:ZKLX,:ZKJE,:ZKL,:REFNO)");
                    paramObj = new
                    {
                        SKTNO = cashierNo,
                        JLBH = flowNo.ToString(),
                        TCKT_INX = goodsItem.tickInx,  //主商品小票流水
                        INX = goodsItem.inx,
                        ZKLX = goodsItem.discList[i].discType,
                        ZKJE = CommonUtils.MoneyToDouble(goodsItem.discList[i].discMoney),
                        ZKL = goodsItem.discList[i].discountRate,
                        REFNO = goodsItem.discList[i].discNo
                    };
                    if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                    {
                        {
                            msgInfo = ErrorMsg.E2001("家电开单", "保存(XSJLC_ZK)失败！", "");
                            return false;
                        }
                    }
                    // flag becomes true after the first discount row, so a later failure still
                    // returns false through the early return.
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存(XSJLC_ZK)异常", ex, "");
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 保存XSJLM
        /// </summary>
        /// <param name="_dataProvider"></param>
        /// <param name="ticketInfo"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveXSJLM(IDataProvider _dataProvider, JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            msgInfo = null;
            bool flag = false;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                // As in SaveXSJLC, flag is set only inside the loop, so an empty payList returns
                // false with a null msgInfo.
                for (int i = 0; i <= ticketInfo.payList.Count - 1; i++)
                {
                    sbSql.Length = 0;
                    sbSql.Append("INSERT INTO XSJLM(SKTNO, JLBH, SKFS,SKJE,YYJE)");
                    sbSql.Append("VALUES (:SKTNO,:JLBH,:SKFS,:SKJE,:YYJE)");
                    paramObj = new
                    {
                        SKTNO = ticketInfo.cashierNo,
                        JLBH = ticketInfo.flowNo,
                        SKFS = int.Parse(ticketInfo.payList[i].id),
                        SKJE = CommonUtils.MoneyToString(ticketInfo.payList[i].money),
                        YYJE = CommonUtils.MoneyToString(ticketInfo.payList[i].extraMoney)
                    };

                    if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                    {
                        {
                            msgInfo = ErrorMsg.E2001("家电开单", "保存(XSJLM)失败！", "");
                            return false;
                        }
                    }

                    flag = true;
                }
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存(XSJLM)异常", ex, "");
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 保存XSJLT
        /// </summary>
        /// <param name="_dataProvider"></param>
        /// <param name="ticketInfo"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool SaveXSJLT(IDataProvider _dataProvider, JD_PosOrderInfo ticketInfo, out MsgInfo msgInfo)
        {
            bool flag = false;
            msgInfo = null;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                object paramObj;
                // flag is set after the loop rather than inside it, so an empty salerInfoList
                // succeeds without writing any rows.
                for (int i = 0; i < ticketInfo.salerInfoList.Count; i++)
                {
                    sbSql.Length = 0;
                    sbSql.Append("INSERT INTO XSJLT(SKTNO, JLBH, TCKT_INX, YYY, DEPTID)");
                    sbSql.Append("VALUES (:SKTNO,:JLBH,:TCKT_INX,:YYY,:DEPTID)");
                    paramObj = new
                    {
                        SKTNO = ticketInfo.cashierNo,
                        JLBH = ticketInfo.flowNo.ToString(),
                        TCKT_INX = ticketInfo.salerInfoList[i].tickInx,
                        YYY = ticketInfo.salerInfoList[i].personId,
                        DEPTID = ticketInfo.salerInfoList[i].personDeptId.ToString()
                    };
                    if (DbHelper.InsertOrUpdateSql(_dataProvider, sbSql.ToString(), paramObj) != 1)
                    {
                        {
                            msgInfo = ErrorMsg.E2001("家电开单", "保存(XSJLT)失败！", "");
                            return false;
                        }
                    }
                }
                flag = true;
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E1002("家电开单", "保存(XSJLT)异常", ex, "");
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 执行存储过程
        /// 存储过程执行方法采用传入存储过程的参数定义的形式
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="sktno"></param>
        /// <param name="jlbh"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool ProcXSJL_801(IDataProvider dataProvider, string sktno, long jlbh, out MsgInfo msgInfo)
        {
            string sProcedureName = "PROCXSJL";
            msgInfo = null;
            try
            {
                // The request carries the cashier number and the flow number converted to text.
                DbHelper.ProcxsjlReq paramObj = new DbHelper.ProcxsjlReq { v_SKTID = sktno, v_JLBH = jlbh.ToString() };
                var res = CommonService.Utils.Db.DbHelper.ExecuteProcedure(dataProvider, sProcedureName, paramObj);

                // The result is only logged. The method returns true whenever ExecuteProcedure
                // does not throw, so the content of the result never fails the save.
                LogHelper.Info("ProcXSJL-结果", JsonHelper.ToJson(res));

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged with the cashier and flow numbers joined together and
                // returned as an E1002 message.
                LogHelper.Error("ProcXSJL-异常", sktno + jlbh.ToString(), ex, "");
                msgInfo = ErrorMsg.E1002("家电开单", "保存（PROCXSJL）异常", ex, "");
                return false;
            }
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="sktno"></param>
        /// <param name="jlbh"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool ProcXSJL(IDataProvider dataProvider, string sktno, long jlbh, out MsgInfo msgInfo)
        {
            string sProcedureName = "";
            string sParam = "";
            msgInfo = null;
            sProcedureName = "PROCXSJL ";
            // Parameters are passed as one string, with fields separated by commas and parameters
            // separated by ';'. Cashier "01" and number 123 give
            // "p_SKTNO,VARCHAR2,01,IN;p_JLBH,NUMBER,123,IN".
            sParam = "p_SKTNO,VARCHAR2," + sktno + ",IN;p_JLBH,NUMBER," + jlbh + ",IN";

            try
            {
                IDataParameter[] backParamArr = CommonService.Utils.Db.DbHelper.ExecuteProcedure(dataProvider, sProcedureName, sParam);

                // An empty returned array counts as success.
                if (backParamArr.Length == 0)
                {
                    //执行成功并返回成功     
                    return true;
                }
                else
                {
                    // Otherwise only the first returned parameter is checked. Empty text or "null"
                    // in any letter case counts as success, and any other text fails the save and
                    // is appended to the E2001 message.
                    if (string.IsNullOrEmpty(backParamArr[0].Value.ToString()) || backParamArr[0].Value.ToString().ToLower() == "null")
                    {
                        //执行PROCDB成功了                         
                        return true;
                    }
                    else
                    {
                        //执行失败               
                        LogHelper.Info("ProcXSJL", "ProcXSJL", " proc_param=" + sParam + " backParamArr=" + JsonHelper.ToJson(backParamArr), "");
                        msgInfo = ErrorMsg.E2001("家电开单", "保存(PROCXSJL)失败！" + backParamArr[0].Value.ToString(), "");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("ProcXSJL-异常", sktno + jlbh.ToString(), ex, "");
                msgInfo = ErrorMsg.E1002("家电开单", "保存（PROCXSJL）异常", ex, "");
                return false;
            }
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="sktno"></param>
        /// <param name="jlbh"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool ProcMake_WLSHD_old(IDataProvider dataProvider, string sktno, long jlbh, out MsgInfo msgInfo)
        {
            string sProcedureName = "Make_WLSHD";
            string sParam = "";
            msgInfo = null;
            // This uses the same string format as ProcXSJL, except that the second parameter is
            // named p_SKTJLBH.
            sParam = "p_SKTNO,VARCHAR2," + sktno + ",IN;p_SKTJLBH,NUMBER," + jlbh + ",IN";

            try
            {
                IDataParameter[] backParamArr = CommonService.Utils.Db.DbHelper.ExecuteProcedure(dataProvider, sProcedureName, sParam);

                if (backParamArr.Length == 0)
                {
                    //执行成功并返回成功     
                    return true;
                }
                else
                {
                    // The success test is the same as in ProcXSJL: an empty or "null" first
                    // returned value passes, and any other text is reported.
                    if (string.IsNullOrEmpty(backParamArr[0].Value.ToString()) || backParamArr[0].Value.ToString().ToLower() == "null")
                    {
                        //执行PROCDB成功了                         
                        return true;
                    }
                    else
                    {
                        //执行失败               
                        LogHelper.Info("Make_WLSHD", "Make_WLSHD", " proc_param=" + sParam + " backParamArr=" + JsonHelper.ToJson(backParamArr), "");
                        msgInfo = ErrorMsg.E2001("家电开单", "保存(Make_WLSHD)失败！" + backParamArr[0].Value.ToString(), "");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("Make_WLSHD-异常", sktno + jlbh.ToString(), ex, "");
                msgInfo = ErrorMsg.E1002("家电开单", "保存（Make_WLSHD）异常", ex, "");
                return false;
            }
        }



        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="sktno"></param>
        /// <param name="jlbh"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool ProcMake_SSXZ_old(IDataProvider dataProvider, string sktno, long jlbh, out MsgInfo msgInfo)
        {
            string sProcedureName = "";
            string sParam = "";
            msgInfo = null;

            sProcedureName = "Make_SSXZ ";

            // p_STR is declared with a direction of OUT and has no value field, unlike the two
            // input parameters.
            sParam = "p_SKTNO,VARCHAR2," + sktno + ",IN;p_SKTJLBH,NUMBER," + jlbh + ",IN;p_STR,VARCHAR2,OUT";

            try
            {
                IDataParameter[] backParamArr = CommonService.Utils.Db.DbHelper.ExecuteProcedure(dataProvider, sProcedureName, sParam);

                if (backParamArr.Length == 0)
                {
                    //执行成功并返回成功     
                    return true;
                }
                else
                {
                    // The test on the first returned value matches ProcXSJL, and any non-empty
                    // text other than "null" becomes the failure message.
                    if (string.IsNullOrEmpty(backParamArr[0].Value.ToString()) || backParamArr[0].Value.ToString().ToLower() == "null")
                    {
                        //执行PROCDB成功了                         
                        return true;
                    }
                    else
                    {
                        //执行失败               
                        LogHelper.Info("Make_SSXZ", "Make_SSXZ", " proc_param=" + sParam + " backParamArr=" + JsonHelper.ToJson(backParamArr), "");
                        msgInfo = ErrorMsg.E2001("家电开单", "保存(Make_SSXZ)失败！" + backParamArr[0].Value.ToString(), "");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("Make_SSXZ-异常", sktno + jlbh.ToString(), ex, "");
                msgInfo = ErrorMsg.E1002("家电开单", "保存（Make_SSXZ）异常", ex, "");
                return false;
            }

        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="sktno"></param>
        /// <param name="jlbh"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool ProcMake_WLSHD(IDataProvider dataProvider, string sktno, long jlbh, out MsgInfo msgInfo)
        {
            string sProcedureName = "Make_WLSHD";
            msgInfo = null;

            // The request object carries the cashier number and the flow number as text.
            ProcMake_WLSHDReq paramObj = new ProcMake_WLSHDReq() { p_SKTNO = sktno, p_SKTJLBH = jlbh.ToString() };

            try
            {
                // This ExecuteProcedure overload is called on the provider with the request type.
                // The result is logged and not inspected, so only an exception fails this step.
                var res = dataProvider.ExecuteProcedure(sProcedureName, typeof(ProcMake_WLSHDReq), paramObj);

                LogHelper.Info("ProcMake_WLSHD", "ProcMake_WLSHD", " res=" + JsonHelper.ToJson(res), "");

                return true;
            }
            catch (Exception ex)
            {
                // The log entry carries the request object as JSON alongside the exception.
                LogHelper.Error("ProcMake_WLSHD-异常", JsonHelper.ToJson(paramObj), ex, "");
                msgInfo = ErrorMsg.E1002("家电开单", "保存（Make_WLSHD）异常", ex, "");
                return false;
            }
        }



        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="sktno"></param>
        /// <param name="jlbh"></param>
        /// <param name="msgInfo"></param>
        /// <returns></returns>
        public static bool ProcMake_SSXZ(IDataProvider dataProvider, string sktno, long jlbh, out MsgInfo msgInfo)
        {
            string sProcedureName = "Make_SSXZ";
            msgInfo = null;

            // Same parameters as Make_WLSHD: the cashier number and the flow number as text,
            // and the output p_STR.
            ProcMake_SSXZReq paramObj = new ProcMake_SSXZReq() { p_SKTNO = sktno, p_SKTJLBH = jlbh.ToString() };

            try
            {
                // The procedure is called the same way as in ProcMake_WLSHD, on the provider with
                // the request type and object.
                var res = dataProvider.ExecuteProcedure(sProcedureName, typeof(ProcMake_SSXZReq), paramObj);

                LogHelper.Info("ProcMake_SSXZ", "家电开单", " res=" + JsonHelper.ToJson(res), "");

                // As in ProcMake_SSXZ_old, an empty or "null" p_STR means success. Any other text
                // fails the save and carries that text in the MsgInfo.
                if (!string.IsNullOrEmpty(paramObj.p_STR) && paramObj.p_STR.ToLower() != "null")
                {
                    msgInfo = ErrorMsg.E2001("家电开单", "保存(Make_SSXZ)失败！" + paramObj.p_STR, "");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the request object as JSON and returned as an E1002
                // message.
                LogHelper.Error("ProcMake_SSXZ-异常", JsonHelper.ToJson(paramObj), ex, "");
                msgInfo = ErrorMsg.E1002("家电开单", "保存（Make_SSXZ）异常", ex, "");
                return false;
            }

        }
    }
}
