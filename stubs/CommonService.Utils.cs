// Stand-in for the maker's CommonService library (JSON and money helpers), which can't be had:
// only the members that the back end calls.
using Newtonsoft.Json;
using System.Globalization;

namespace CommonService.Utils.Common
{
    public static class JsonHelper
    {
        /// <summary>
        /// A reference back to an object already written is left out, as in a data parameter and
        /// the collection that holds it.
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace CommonService.Utils
{
    /// <summary>
    /// Money is held in fen (1 is 0.01 yuan); these give yuan.
    /// </summary>
    public static class CommonUtils
    {
        public static string MoneyToString(int money)
        {
            return (money / 100m).ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static double MoneyToDouble(int money)
        {
            return (double)(money / 100m);
        }
    }
}
