using System;

namespace Entity
{
    /// <summary>
    /// 经停港
    /// </summary>
    public class ThroughPort
    {
        /// <summary>
        /// 通过港ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 港口名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 经停港序号
        /// </summary>
        public string Index { get; set; }
        /// <summary>
        /// 经停港类型编码0[DEPT]:出发地，1[ARRIVED]:目的地
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 关联航次ID
        /// </summary>
        public string CruisePlanId { get; set; }
        /// <summary>
        /// 关联港口ID
        /// </summary>
        public string PortId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 经停港
        /// </summary>
        public Port port { get; set; }
    }
}
