/*
 * Routes incoming POS requests by trade type and handles opening an order. General converts the
 * raw request into P_Innner_Request through a JSON round trip and accepts only OPENORDER.
 * Func_SaveOrderOrder maps the payload to a JD_PosOrderInfo and checks that it balances before
 * PosBussiness.SaveOpeningOrderInfo stores it. Every failure is returned as false with an E2001
 * message in msgInfo.
 */
using CommonService;
using CommonService.PubData;
using CommonService.Utils.Common;
using EvteNex.Bussiness;
using EvteNex.DBProc;
using EvteNex.InnerData;
using System;
using System.Collections.Generic;

namespace EvteNex.Proc
{
    public class PosProc
    {
        public static bool General(object reqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;
            P_Innner_Request innerReqObj = null;
            try
            {
                // The serialize-then-deserialize round trip turns any incoming object shape into
                // the typed request; a conversion error becomes E2001.
                innerReqObj = JsonHelper.FromJson<P_Innner_Request>(JsonHelper.ToJson(reqObj));
            }
            catch (Exception)
            {
                msgInfo = ErrorMsg.E2001("入参转化失败");
                return false;
            }
            string tradeType = innerReqObj.TradeType;
            if (string.IsNullOrEmpty(tradeType))
            {
                msgInfo = ErrorMsg.E2001("交易类型错误");
                return false;
            }

            // string.Equals here is ordinal and case-sensitive, so "openorder" falls into the
            // unsupported branch.
            if (tradeType.Equals(CommonData.TRADETYPE_OPEN))
            {
                // The order is read from the request's Data field when it carries one, else from
                // the top level of the request.
                return Func_SaveOrderOrder(innerReqObj.Data ?? reqObj, out resObj, out msgInfo);
            }
            else
            {
                msgInfo = ErrorMsg.E2001("不支持此交易类型");
                return false;//无效
            }
        }

        public static bool Func_SaveOrderOrder(object reqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            // ret stays false on every early return; only the final save can make it true.
            bool ret = false;
            // A null result here means the JSON mapped to null.
            Data.JD_PosOrderInfo tradeInfo = JsonHelper.FromJson<Data.JD_PosOrderInfo>(JsonHelper.ToJson(reqObj));
            if (tradeInfo == null)
            {
                msgInfo = ErrorMsg.E2001("家电开单", "入参无效！", "");
                return ret;
            }
            if ((tradeInfo.goodsList == null) || (tradeInfo.goodsList.Count <= 0))
            {
                msgInfo = ErrorMsg.E2001("家电开单", "入参(goodsList)无效！", "");
                return ret;
            }
            if ((tradeInfo.payList == null) || (tradeInfo.payList.Count <= 0))
            {
                msgInfo = ErrorMsg.E2001("家电开单", "入参(payList)无效！", "");
                return ret;
            }
            if ((tradeInfo.salerInfoList == null) || (tradeInfo.salerInfoList.Count <= 0))
            {
                msgInfo = ErrorMsg.E2001("家电开单", "入参(salerInfoList)无效！", "");
                return ret;
            }
            // Only these three identifiers are required; the other scalar fields pass unchecked.
            if (string.IsNullOrEmpty(tradeInfo.cashierNo) || string.IsNullOrEmpty(tradeInfo.storeId) || string.IsNullOrEmpty(tradeInfo.personID))
            {
                msgInfo = ErrorMsg.E2001("家电开单", "入参(cashierNo或storeId或personID)无效！", "");
                return ret;
            }

            int totalMoney = 0;
            List<int> tickInxs = new List<int>();
            // A single pass over the goods sums their amounts, checks each line's discount against
            // its details and collects the distinct ticket indexes.
            foreach (Data.JD_PosGoodsItemInfo goodsInfo in tradeInfo.goodsList)
            {
                totalMoney += goodsInfo.amount;
                // Example: discount 500 with discMoney 300 and 200 passes, while 300 and 100
                // fails; a zero discount with any discList entry fails, even if those entries sum
                // to zero.
                if (goodsInfo.discount != 0)
                {
                    if ((goodsInfo.discList == null) || (goodsInfo.discList.Count <= 0))
                    {
                        msgInfo = ErrorMsg.E2001("家电开单", goodsInfo.barcode + "商品折扣明细（discList）无效！", "");
                        return ret;
                    }
                    int discSum = 0;
                    foreach (Data.JD_PosGoodsDisc disc in goodsInfo.discList)
                    {
                        discSum += disc.discMoney;
                    }
                    if (discSum != goodsInfo.discount)
                    {
                        msgInfo = ErrorMsg.E2001("家电开单", goodsInfo.barcode + "商品折扣金额与折扣明细不平！", "");
                        return ret;
                    }
                }
                else
                {
                    if ((goodsInfo.discList != null) && (goodsInfo.discList.Count > 0))
                    {
                        msgInfo = ErrorMsg.E2001("家电开单", goodsInfo.barcode + "商品折扣金额(0)与折扣明细不平！", "");
                        return ret;
                    }
                }

                // The linear search keeps tickInxs free of duplicates, in first-seen order.
                bool exists = false;
                foreach (int tickInx in tickInxs)
                {
                    if (tickInx == goodsInfo.tickInx)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    tickInxs.Add(goodsInfo.tickInx);
                }
            }
            if (totalMoney != tradeInfo.totalMoney)
            {
                msgInfo = ErrorMsg.E2001("家电开单", "商品金额合计与订单金额不平！", "");
                return ret;
            }
            // Example: goods with tickInx 1, 1, 2 give two distinct indexes and need exactly two
            // saler entries; only the counts are compared, not the index values.
            if (tickInxs.Count != tradeInfo.salerInfoList.Count)
            {
                msgInfo = ErrorMsg.E2001("家电开单", "商品小票号与营业员列表小票号不平！", "");
                return ret;
            }

            int payAmount = 0;
            foreach (Data.JD_PosOrderPayItemInfo PayInfo in tradeInfo.payList)
            {
                payAmount += PayInfo.money;
            }
            // Only money is summed; extraMoney is not counted. Example: totalMoney 10000 with
            // payments of 6000 and 4000 passes.
            if (payAmount != tradeInfo.totalMoney)
            {
                msgInfo = ErrorMsg.E2001("家电开单", "收款方式金额合计与订单金额不平！", "");
                return ret;
            }

            // msgInfo now comes from the save call, whether it succeeds or fails.
            ret = PosBussiness.SaveOpeningOrderInfo(tradeInfo, out msgInfo);

            return ret;
        }

        static private bool MakeRequest(P_Innner_Request reqObj, out object tradeReq, out MsgInfo msgInfo)
        {
            tradeReq = null;
            msgInfo = null;
            // The timestamp is seconds since the start of 1970 on the local clock, so it differs
            // from a UTC epoch time by the local offset.
            TimeSpan cha = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long timestamp = (long)cha.TotalSeconds;

            return true;
        }

        static private bool MakeResponse(P_Innner_Request Innner_Request, object resObj, out R_Innner_Resp _Innner_Resp, out MsgInfo msgInfo)
        {
            msgInfo = null;
            _Innner_Resp = new R_Innner_Resp();

            return true;
        }
    }
}
