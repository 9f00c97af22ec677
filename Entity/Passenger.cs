using System;

namespace Entity
{
    /// <summary>
    /// 队列消息体旅客信息
    /// </summary>
    [Serializable]
    public class Passenger : CardInfo
    {
        /// <summary>
        /// 旅客系统内部标识ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int sex { get; set; }
        /// <summary>
        /// 证件类型
        /// </summary>
        public int certType { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string certNumber { get; set; }
        /// <summary>
        /// 国籍ID
        /// </summary>
        public string countryId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 旅客类型
        /// </summary>
        public string passengerType { get; set; }
        /// <summary>
        /// 证件图片相对程序图片
        /// </summary>
        public string certImgUrl { get; set; }
        /// <summary>
        /// 现场照片相对程序图片
        /// </summary>
        public string sceneImgUrl { get; set; }
        /// <summary>
        /// 团队
        /// </summary>
        public string team { get; set; }
        /// <summary>
        /// 经停港ID
        /// </summary>
        public string throughPortId { get; set; }
        /// <summary>
        /// 航次计划ID
        /// </summary>
        public string cruisePlanId { get; set; }
        /// <summary>
        /// 发送标识默认值0
        /// </summary>
        public int sendFlag { get; set; }
        /// <summary>
        /// 签到ID
        /// </summary>
        public string checkinId { get; set; }
        /// <summary>
        /// 签到时间
        /// </summary>
        public DateTime checkinTime { get; set; }

        /// <summary>
        /// 国籍
        /// </summary>
        public Country country { get; set; }
        /// <summary>
        /// 经停港
        /// </summary>
        public ThroughPort throughPort { get; set; }
        /// <summary>
        /// 航次计划
        /// </summary>
        public CruisePlan cruisePlan { get; set; }
        /// <summary>
        /// 成人、小孩、婴儿分类
        /// </summary>
        public int ageType { get; set; }

        /// <summary>
        /// 备注，回显签到单关键字
        /// </summary>
        public string remark { get; set; }
    }

    public class PassengerArgs
    {
        public string psId { get; set; }
        public string certType { get; set; }
        public string certNo { get; set; }
        public string sceenUrl { get; set; }
        public string cardUrl { get; set; }
        public int sendFlag { get; set; }
        public string throughPortId { get; set; }
        public string cruisePlanId { get; set; }
        public string checkinId { get; set; }
        public DateTime checkinTime { get; set; }
        public int ageType { get; set; }
        public string remark { get; set; }
    }
}
