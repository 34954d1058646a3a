using CommonService;
using Newtonsoft.Json;

namespace EvteNex.InnerData
{
    public class CommonData
    {
        public const string TRADETYPE_OPEN = "OPENORDER";
        public const string TRADETYPE_QUERY = "SALEQUERY";

        /// <summary>
        /// Maps a channel enum to its code string. Unlisted values return an empty string.
        /// </summary>
        public static string GetChannelType(ChannelType channelType)
        {
            switch (channelType)
            {
                case ChannelType.CT_BANK:
                    return "BANK";
                case ChannelType.CT_WX:
                    return "WECHAT";
                case ChannelType.CT_ZFB:
                    return "ALIPAY";
                case ChannelType.CT_YLEWM:
                    return "YLEWM";
                case ChannelType.CT_OTHERS:
                    return "OTHER";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// Request envelope. The JsonProperty names set the camelCase keys used on the wire.
    /// </summary>
    public class P_Innner_Request
    {
        /// <summary>
        /// 接口编码
        /// </summary>
        private string interfaceId;
        /// <summary>
        /// 交易类型 SALEQUERY为退货，OPENORDER开单交易
        /// </summary>
        private string tradeType;
        /// <summary>
        /// 机器号
        /// </summary>
        private string sktno;
        /// <summary>
        /// jlbh has no comment and is passed through unchanged.
        /// </summary>
        private string jlbh;
        /// <summary>
        /// 京东订单/交易单号
        /// </summary>
        private string orderNo;
        /// <summary>
        /// 门店号
        /// </summary>
        private string storeId;
        /// <summary>
        /// The payload is left untyped. PosProc reads the order from this field, or from the
        /// top-level object when it is empty.
        /// </summary>
        private object data;

        /// <summary>
        /// 接口编码
        /// </summary>
        [JsonProperty(PropertyName = "interfaceId")]
        public string InterfaceId
        {
            get { return interfaceId; }
            set { interfaceId = value; }
        }
        /// <summary>
        /// 交易类型 SALEQUERY为退货，OPENORDER开单交易
        /// </summary>
        [JsonProperty(PropertyName = "tradeType")]
        public string TradeType
        {
            get { return tradeType; }
            set { tradeType = value; }
        }
        /// <summary>
        /// 机器号
        /// </summary>
        [JsonProperty(PropertyName = "sktno")]
        public string Sktno
        {
            get { return sktno; }
            set { sktno = value; }
        }
        [JsonProperty(PropertyName = "jlbh")]
        public string Jlbh
        {
            get { return jlbh; }
            set { jlbh = value; }
        }
        /// <summary>
        /// 京东订单/交易单号
        /// </summary>
        [JsonProperty(PropertyName = "orderNo")]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }
        /// <summary>
        /// 门店号
        /// </summary>
        [JsonProperty(PropertyName = "storeId")]
        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }
        [JsonProperty(PropertyName = "data")]
        public object Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    /// <summary>
    /// 接口返回参数
    /// </summary>
    public class R_Innner_Resp
    {
        /// <summary>
        /// 返回码 成功：1006  失败：1005
        /// </summary>
        private string returnCode;
        /// <summary>
        /// 返回描述
        /// </summary>
        private string returnMsg;
        /// <summary>
        /// 返回参数
        /// </summary>
        private object data;

        /// <summary>
        /// 返回码 成功：1006  失败：1005
        /// </summary>
        [JsonProperty(PropertyName = "returnCode")]
        public string ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }
        /// <summary>
        /// 返回描述
        /// </summary>
        [JsonProperty(PropertyName = "returnMsg")]
        public string ReturnMsg
        {
            get { return returnMsg; }
            set { returnMsg = value; }
        }
        /// <summary>
        /// 返回参数
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public object Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
