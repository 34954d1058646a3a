/*
 * Joins the entries of a sorted dictionary into a key=value string separated by "&", in the
 * dictionary's key order.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace EvteNex.Utils
{
    public class WebUtils
    {
        #region 签名相关

        /// <summary>
        /// 生成签名结果
        /// </summary>
        /// <param name="dicArray">参数numberID, storeID, apptoken, nonce, times</param>
        /// <returns>签名过参数</returns>
        public static string CreateLinkString(SortedDictionary<string, string> dicArray)
        {
            StringBuilder returnStr = new StringBuilder();
            foreach (KeyValuePair<string, string> temp in dicArray)
            {
                returnStr.Append(temp.Key + "=" + temp.Value + "&");
            }
            int lastIndex = returnStr.Length;
            if (lastIndex > 0)
            {
                // Drops the trailing "&", and an empty dictionary gives "". Example: {b:2, a:1}
                // yields "a=1&b=2"; keys and values are not encoded.
                returnStr.Remove(lastIndex - 1, 1);
            }
            return returnStr.ToString();
        }
        #endregion
    }
}
