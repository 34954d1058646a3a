/*
 * Checks two helpers: WebUtils.CreateLinkString, which joins key/value pairs into one string, and
 * CommonData.GetChannelType, which gives each payment channel its code.
 */
using EvteNex.InnerData;
using EvteNex.Utils;
using System.Collections.Generic;
using Xunit;

namespace EvteNex.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void CreateLinkString_JoinsThePairsInKeyOrder()
        {
            SortedDictionary<string, string> pairs = new SortedDictionary<string, string>
            {
                { "storeID", "S1" }, { "nonce", "x9" }, { "apptoken", "t0" },
            };
            // The pairs come out as key=value joined by '&', in the dictionary's sorted key order;
            // no pairs give "".
            Assert.Equal("apptoken=t0&nonce=x9&storeID=S1", WebUtils.CreateLinkString(pairs));
            Assert.Equal("", WebUtils.CreateLinkString(new SortedDictionary<string, string>()));
        }

        [Fact]
        public void GetChannelType_GivesEachChannelsCode()
        {
            Assert.Equal("WECHAT", CommonData.GetChannelType(ChannelType.CT_WX));
            Assert.Equal("ALIPAY", CommonData.GetChannelType(ChannelType.CT_ZFB));
            Assert.Equal("BANK", CommonData.GetChannelType(ChannelType.CT_BANK));
            Assert.Equal("OTHER", CommonData.GetChannelType(ChannelType.CT_OTHERS));
            // A value that is no channel gives "".
            Assert.Equal("", CommonData.GetChannelType((ChannelType)0x0099));
        }
    }
}
