// Stand-in for the maker's CommonService library (messages and logging), which can't be had:
// only the members that the back end calls.
using System;

namespace CommonService.PubData
{
    /// <summary>
    /// What a failed call hands back: a code and a text.
    /// </summary>
    public class MsgInfo
    {
        public string Code { get; set; }
        public string Msg { get; set; }
    }
}

namespace CommonService
{
    using CommonService.PubData;

    /// <summary>
    /// E2001: a request or save that is not valid; E1002: an exception.
    /// </summary>
    public static class ErrorMsg
    {
        public static MsgInfo E2001(string msg)
        {
            return new MsgInfo { Code = "E2001", Msg = msg };
        }

        public static MsgInfo E2001(string title, string msg, string ext)
        {
            return new MsgInfo { Code = "E2001", Msg = title + ":" + msg + ext };
        }

        public static MsgInfo E1002(string title, string msg, Exception ex, string ext)
        {
            return new MsgInfo { Code = "E1002", Msg = title + ":" + msg + ":" + ex.Message + ext };
        }
    }

    /// <summary>
    /// Writes one line to the console for each entry.
    /// </summary>
    public static class LogHelper
    {
        public static void Info(string title, string msg)
        {
            Write("INFO", title, msg);
        }

        public static void Info(string title, string msg, string detail, string ext)
        {
            Write("INFO", title, msg, detail, ext);
        }

        public static void Error(string title, string msg, Exception ex, string ext)
        {
            Write("ERROR", title, msg, ex.Message, ext);
        }

        private static void Write(string level, params string[] parts)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + string.Join(" ", parts).Replace('\n', ' '));
        }
    }
}
