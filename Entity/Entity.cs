using Entity.Enum;
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// 队列消息体
    /// </summary>
    [Serializable]
    public class BaseMessage
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 消息唯一标识
        /// </summary>
        public Guid msgId { get; set; }
        /// <summary>
        /// 消息时间
        /// </summary>
        public DateTime timestamp { get; set; }
        /// <summary>
        /// 消息体数据类型
        /// </summary>
        public string eventType { get; set; }
        /// <summary>
        /// 消息体
        /// </summary>
        public List<Passenger> body { get; set; }
        /// <summary>
        /// 航次ID
        /// </summary>
        public string cruiseId { get; set; }
        /// <summary>
        /// 航次状态
        /// </summary>
        public string cruiseStatus { get; set; }

        /// <summary>
        /// 当前母港
        /// </summary>
        public string currentPort { get; set; }
        /// <summary>
        /// 航次计划操作
        /// </summary>
        public string cruiseplanOperator { get; set; }
        /// <summary>
        /// 航次计划集合
        /// </summary>
        public List<CruisePlan> cruisePlans { get; set; }
    }
    /// <summary>
    /// 身份证
    /// </summary>
    public class CardInfo
    {
        /// <summary>
        /// 民族
        /// </summary>
        public string nation { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime birthDate { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 签发机关
        /// </summary>
        public string issuesOrganization { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public string validityFrom { get; set; }
        /// <summary>
        /// 有效期结束日期
        /// </summary>
        public string validityTo { get; set; }
        /// <summary>
        /// 设备ID
        /// </summary>
        public string samid { get; set; }

    }
    /// <summary>
    /// 证件类型信息
    /// </summary>
    public class CardTypeInfo
    {
        public int Id { get; set; }
        public string CardTypeDesc { get; set; }
        public static List<CardTypeInfo> GetCardTypeInfo()
        {
            List<CardTypeInfo> CardType = new List<CardTypeInfo>();
            CardType.Add(new CardTypeInfo() { Id = 0, CardTypeDesc = "---请选择---" });
            foreach(int type in System.Enum.GetValues(typeof(CertType))){ 
                string name = System.Enum.GetName(typeof(CertType), type);
                CardType.Add(new CardTypeInfo() { Id = type, CardTypeDesc = name });
            }
            return CardType;
        }

    }
    /// <summary>
    /// 证件类型信息(出参)
    /// </summary>
    public class CertType_O
    {
        /// <summary>
        /// 证件类型ID
        /// </summary>
        public int certTypeId { get; set; }
        /// <summary>
        /// 证件类型名称
        /// </summary>
        public string certTypeName { get; set; }
    }
    /// <summary>
    /// 旅客类型
    /// </summary>
    public class PassengerType_O
    {
        /// <summary>
        /// 旅客类型编码
        /// </summary>
        public string passengerCode { get; set; }
        /// <summary>
        /// 旅客类型名称
        /// </summary>
        public string passengerName { get; set; }
    }
    /// <summary>
    /// 队列消息体旅客信息（出参）
    /// </summary>
    [Serializable]
    public class Passenger_O : CardInfo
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
        public CertType_O certType { get; set; }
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
        public PassengerType_O passengerType { get; set; }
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
        public int? sendFlag { get; set; }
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
    /// <summary>
    /// 队列消息体（出参）
    /// </summary>
    [Serializable]
    public class BaseMessage_O
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 消息唯一标识
        /// </summary>
        public Guid msgId { get; set; }
        /// <summary>
        /// 消息时间
        /// </summary>
        public DateTime timestamp { get; set; }
        /// <summary>
        /// 消息体数据类型
        /// </summary>
        public string eventType { get; set; }
        /// <summary>
        /// 消息体
        /// </summary>
        public List<Passenger_O> body { get; set; }
        /// <summary>
        /// 航次ID
        /// </summary>
        public string cruiseId { get; set; }
        /// <summary>
        /// 航次状态
        /// </summary>
        public string cruiseStatus { get; set; }

        /// <summary>
        /// 当前母港
        /// </summary>
        public string currentPort { get; set; }
        /// <summary>
        /// 航次计划操作
        /// </summary>
        public string cruiseplanOperator { get; set; }
        /// <summary>
        /// 航次计划集合
        /// </summary>
        public List<CruisePlan> cruisePlans { get; set; }
    }

    public class HttpRequestInfo
    {
        public string Method { get; set; }
        public string ContentType { get; set; }
    }

    [Serializable]
    public class KeyInfo
    {
        public string Key { get; set; }
        public Port port { get; set; }
    }
    /// <summary>
    /// SLL证书信息
    /// </summary>
    [Serializable]
    public class SllCertInfo
    {
        /// <summary>
        /// 安全证书密码
        /// </summary>
        public string CertPass { get; set; }
        /// <summary>
        /// 证书文件名
        /// </summary>
        public string CertFileName { get; set; }
        /// <summary>
        /// 证书全路径
        /// </summary>
        public string CertFullPath { get; set; }
        /// <summary>
        /// 证书验证开始日期
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// 证书验证结束日期
        /// </summary>
        public string EndDate { get; set; }
    }
}
