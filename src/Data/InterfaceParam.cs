/*
 * Holds one interface configuration as filled by PosDBProc.GetInterfaceParam: an id, a name, a
 * URL, a key and secret pair, and five generic string values. Each property is a plain get/set
 * over its own private field, with no checks or defaults beyond the type's own. String fields stay
 * null until set.
 */
namespace EvteNex.Data
{
    /// <summary>
    /// 接口参数类
    /// </summary>
    public class InterfaceParam
    {
        /// <summary>
        /// Set from the parsed request id, while every string field below is copied from its
        /// same-named column of the first matching row.
        /// </summary>
        private int id;
        private string name;
        private string url;
        private string appkey;
        private string appsecret;
        /// <summary>
        /// Holds the VAL1 column, which GetInterfaceParam also uses as the machine-number match
        /// key, so for a filtered query it equals the requested Sktno or -1.
        /// </summary>
        private string val1;
        private string val2;
        private string val3;
        private string val4;
        private string val5;
        /// <summary>
        /// 接口ID
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 接口名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// URL
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        /// <summary>
        /// appkey
        /// </summary>
        public string Appkey
        {
            get { return appkey; }
            set { appkey = value; }
        }
        /// <summary>
        /// appsecret
        /// </summary>
        public string Appsecret
        {
            get { return appsecret; }
            set { appsecret = value; }
        }
        /// <summary>
        /// 自定义字段1
        /// </summary>
        public string Val1
        {
            get { return val1; }
            set { val1 = value; }
        }
        /// <summary>
        /// 自定义字段2
        /// </summary>
        public string Val2
        {
            get { return val2; }
            set { val2 = value; }
        }
        /// <summary>
        /// 自定义字段3
        /// </summary>
        public string Val3
        {
            get { return val3; }
            set { val3 = value; }
        }
        /// <summary>
        /// 自定义字段4
        /// </summary>
        public string Val4
        {
            get { return val4; }
            set { val4 = value; }
        }
        /// <summary>
        /// 自定义字段5
        /// </summary>
        public string Val5
        {
            get { return val5; }
            set { val5 = value; }
        }
    }
}
