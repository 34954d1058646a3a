using System.ComponentModel;

namespace EvteNex.InnerData
{
    /// <summary>
    /// 渠道类型
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// The Description text is the code sent for each channel, so changing it changes what is
        /// transmitted, not just a label.
        /// </summary>
        [Description("WECHAT")]
        CT_WX = 0x0001,

        [Description("ALIPAY")]
        CT_ZFB = 0x0002,

        [Description("YLEWM")]
        CT_YLEWM = 0x0003,

        [Description("BANK")]
        CT_BANK = 0x0004,

        [Description("OTHER")]
        CT_OTHERS = 0x0005,
    }

    /// <summary>
    /// TS_FAILED is 0, so an unset TradeStatus reads as failed.
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// 失败
        /// </summary>
        TS_FAILED,
        /// <summary>
        /// 成功
        /// </summary>
        TS_SUCCESS,
        /// <summary>
        /// 需要查询
        /// </summary>
        TS_NEEDQUERY,
        /// <summary>
        /// 未知
        /// </summary>
        TS_UNKNOWN,
    }
}
