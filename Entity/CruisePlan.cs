/*
 * Describes one voyage plan: string ids for departure, arrival, cruise and route, departure and
 * arrival dates, a status code, a day count, and the current through-port and check-in details.
 * Alongside the ids it carries both flat name strings and nested Cruise, Port and Routes objects.
 * Cruise, declared below, holds an id, a name and an ename.
 */
using System;

namespace Entity
{
    public class CruisePlan
    {
        public string Id { get; set; }
        /// <summary>
        /// These ids sit beside the nested dept and arrive Port objects, and nothing here keeps the
        /// two in step.
        /// </summary>
        public string DeptId { get; set; }
        public string ArriveId { get; set; }
        public string CruiseId { get; set; }
        public string RouteId { get; set; }

        public DateTime DepartureDate { get; set; }
        /// <summary>
        /// 航次当前状态
        /// 0[underway]:航次进行中
        /// 1[outaway]:航次离开母港
        /// 2[arriveaway]:航次到达母港
        /// </summary>
        public string ActiveStatus { get; set; }

        /// <summary>
        /// ArriveDate is stored separately and is not computed from DepartureDate and TravelDay.
        /// </summary>
        public int TravelDay { get; set; }

        public DateTime ArriveDate { get; set; }

        public string CruiseName { get; set; }
        public string CruiseEName { get; set; }
        public string DeptName { get; set; }
        public string ArrivedName { get; set; }
        public string RouteName { get; set; }
        /// <summary>
        /// 经停港离开时间
        /// </summary>
        public DateTime throughPortdepartureDate { get; set; }
        /// <summary>
        /// 当前经停港ID
        /// </summary>
        public string ThroughPortId { get; set; }

        /// <summary>
        /// 当前节点码
        /// </summary>
        public string currentPort { get; set; }
        /// <summary>
        /// 签到ID
        /// </summary>
        public string checkInId { get; set; }
        /// <summary>
        /// 签到时间
        /// </summary>
        public System.DateTime checkInTime { get; set; }
        public Cruise cruise { get; set; }
        public Port dept { get; set; }
        public Port arrive { get; set; }
        public Routes routes { get; set; }
    }
    /// <summary>
    /// 航次特征
    /// </summary>
    public class Cruise
    {
        public string id { get; set; }
        public string name { get; set; }
        public string ename { get; set; }
    }
}
