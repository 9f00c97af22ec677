using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// 母港特征类
    /// </summary>
    [System.Serializable]
    public class Port
    {
        /// <summary>
        /// 母港ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 母港名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 设备MAC地址
        /// </summary>
        public List<string> mac { get; set; }
    }
    /// <summary>
    /// 线路特征
    /// </summary>
    public class Routes
    {
        /// <summary>
        /// 线路ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 线路名称
        /// </summary>
        public string name { get; set; }
    }
}
