/*
 * Keeps voyages and passengers in a local SQLite store. It builds SQL text and parameter sets,
 * runs them through one shared CommonDal instance and shapes the results for display. Incoming
 * messages enter through OptReceivedData, which hands them to the voyage or passenger handlers by
 * type and event; the passenger handlers first copy ids from nested objects onto flat key fields
 * and reject the whole batch if any are missing. Check-in calls write status, SendFlag and card
 * details to one passenger row and, when SendFlag is 2, read the row back into an outgoing update
 * message. The search methods add optional filters keyed by the same dictionary names that the
 * parameter builders produce, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using EventLog.NLoger;
using Entity;
using Entity.Enum;
using System.IO;

namespace Repository
{
    public class CommonBll
    {
        #region CommonDal

        /// <summary>
        /// Shared by every method: all queries and updates go through this one CommonDal instance.
        /// </summary>
        CommonDal CommonDal = new CommonDal();

        /// <summary>
        /// Returns port Id and Name sorted by name in descending order; hasRows reports whether any
        /// rows came back.
        /// </summary>
        public DataTable GetPortEntities(ref bool hasRows)
        {
            string sqlStr = "select Id, Name from Port order by Name desc";

            return GetTbEntities(sqlStr, ref hasRows);
        }

        /// <summary>
        /// Runs a complete SQL statement with no parameters, so the caller must supply the full
        /// text.
        /// </summary>
        public DataTable GetTbEntities(string sqlStr, ref bool hasRows)
        {
            return CommonDal.GetTableInfos(sqlStr, new SQLiteParameter[0], ref hasRows);
        }

        /// <summary>
        /// Builds two queries over the same joins and date window: a paged data query and an
        /// unpaged count query that fills totals. Only passengers whose voyage departed on or
        /// before today and arrives on or after today (local time) are included.
        /// </summary>
        public DataTable GetSearchInfo(PsgCdt psgCdt, ref bool hasRows, ref int totals, string throughPortId, string cruisePlanId = "", int pageIndex = 1, int rows = 10)
        {
            // ThroughPortId is always in this dictionary, so results are always limited to one
            // port; the other keys appear only when their filter value is set.
            var paras = GetPsgInfoParas(psgCdt, throughPortId, cruisePlanId);
            // Codes for sex, certificate type and status become display text through CASE. Country
            // is a LEFT JOIN, so a passenger with no country still appears, with an empty name.
            // CruisePlan is matched on both Id and ThroughPortId because a plan has a row for each
            // port.
            string sqlStr = @"
           ;select p.Name as '姓名', case Sex when 1 then '男' when 2 then '女' end as '性别'
                 ,case Certtype when '111' then '身份证' when '112' then '临时身份证' when '113' then '户口本' when '114' then '军官证' when '115' then '警官证' when '117' then '出生医学证明'  when '411' then '外交护照' when '412' then '公务护照' when '414' then '普通护照'  when '420' then '香港护照' when '421' then '澳门护照' when '511' then '台湾居民往来通行证'  when '513' then '往来港澳通行证' when '418' then '中华人民共和国旅行证' end as '证件类别'
                 ,CertNumber as '证件号'
                 ,case  when c.Name is null then '' else c.Name end as '国籍',pt.Name as '登船码头',cp.CruiseName as '船名'
                 ,strftime('%Y-%m-%d %H:%M', DepartureDate) as '发航时间'
                 ,case p.Status when 'board' then '已登船' when 'noboarding' then '未登船' end as '状态'
                 ,strftime('%Y-%m-%d %H:%M', ArriveDate) as ArriveDate,p.Id,CruisePlanId
            from Passenger as p
            INNER JOIN Port AS pt
            on p.ThroughPortId = pt.id
            inner join CruisePlan as cp
            on p.CruisePlanId = cp.Id and p.ThroughPortId=cp.ThroughPortId
            left join Country as c
            on p.CountryId = c.Id  where date([DepartureDate],'+0 day','+0 year')<= date('now','+0 day','+0 year','localtime')
                  and date([ArriveDate],'+0 day','+0 year')>= date('now','+0 day','+0 year','localtime') ";

            // Must keep the same joins and WHERE as sqlStr, or totals will not match the rows that
            // can be paged.
            string sqlStr1 = @"
           ;select count(p.id)
            from Passenger as p
            INNER JOIN Port AS pt
            on p.ThroughPortId = pt.id
            inner join CruisePlan as cp
            on p.CruisePlanId = cp.Id and p.ThroughPortId=cp.ThroughPortId
            left join Country as c
            on p.CountryId = c.Id  where date([DepartureDate],'+0 day','+0 year')<= date('now','+0 day','+0 year','localtime')
                  and date([ArriveDate],'+0 day','+0 year')>= date('now','+0 day','+0 year','localtime') ";

            string con = string.Empty;
            // Descending string order puts 'noboarding' before 'board', so passengers not yet
            // checked are listed first.
            string paging = " order by p.Status desc ";

            // Example: rows 10 and pageIndex 3 give "limit 10 OFFSET 20", which is rows 21 to 30.
            // rows -1 skips LIMIT and returns every match.
            paging += rows == -1 ? "" : string.Format(" limit {0} OFFSET {1} ", rows, (rows * (pageIndex - 1)));

            // Each dictionary key adds its matching condition; keys without a case add nothing.
            // The same fragment goes to both queries, so the page and the count filter alike.
            foreach (var para in paras)
            {
                switch (para.Key)
                {
                    case "CertNumber":
                        con += " and p.CertNumber like @CertNumber ";
                        break;
                    case "ThroughPortId":
                        con += " and p.ThroughPortId=@ThroughPortId ";
                        break;
                    case "Certtype":
                        con += " and p.Certtype=@Certtype ";
                        break;
                    case "Name":
                        con += " and p.Name like @Name ";
                        break;
                    case "CruisePlanId":
                        con += " and p.CruisePlanId =@CruisePlanId ";
                        break;
                    case "Status":
                        con += " and p.Status =@Status ";
                        break;
                    case "ActiveStatus":
                        con += " and cp.ActiveStatus =@ActiveStatus ";
                        break;
                }
            }

            // Conditions must come before ORDER BY and LIMIT, so paging is appended last; the
            // count query takes no paging.
            sqlStr += con + paging;
            sqlStr1 += con;

            // The same parameter dictionary serves both statements, because they use the same
            // placeholders.
            totals = CommonDal.GetTableRowNums(sqlStr1, paras);

            return AddSeriNumToDataTable(CommonDal.GetTableInfos(sqlStr, paras, ref hasRows), pageIndex, rows);
        }

        /// <summary>
        /// Returns a copy of the table with a "序号" serial column in front, numbered across pages. A
        /// null table, or one whose column is the no-data message, is returned unchanged; a table
        /// that already has the column is only renumbered.
        /// </summary>
        private DataTable AddSeriNumToDataTable(DataTable dt, int pageIndex = 0, int rows = 10)
        {
            //异常判断
            if (dt == null)
            {
                return dt;
            }

            //没有数据
            if (dt.Columns.IndexOf("未找到符合条件的数据！") > -1)
            {
                return dt;
            }

            DataTable newdt;

            //判断是否已存在该列
            if (dt.Columns.IndexOf("序号") > -1)
            {
                newdt = dt;
            }
            else
            {
                // Cells are copied into the new table one column to the right, because column 0
                // holds the serial. Rows are created on the first column pass and filled on the
                // later passes.
                int rowNu = dt.Rows.Count;
                int colNu = dt.Columns.Count;

                DataRow[] rowArray = new DataRow[rowNu];
                newdt = new DataTable();
                newdt.Columns.Add("序号");
                for (int col = 0; col < colNu; col++)
                {
                    newdt.Columns.Add(dt.Columns[col].ColumnName);
                    for (int row = 0; row < rowNu; row++)
                    {
                        if (rowArray[row] == null) rowArray[row] = newdt.NewRow();
                        rowArray[row][col + 1] = dt.Rows[row][col];
                    }
                }
                foreach (DataRow r in rowArray)
                {
                    newdt.Rows.Add(r);
                }
            }

            // Example: pageIndex 3 and rows 10 number the rows 21, 22 and so on. With rows -1 they
            // are numbered from 1.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                newdt.Rows[i]["序号"] = rows == -1 ? (i + 1) : ((pageIndex - 1) * rows + (i + 1));  //序号从1开始
            }

            return newdt;
        }

        /// <summary>
        /// 添加乘客信息的外键（多处使用）
        /// </summary>
        /// <param name="passengers"></param>
        public void PassengerAddFK(List<Passenger> passengers)
        {
            string msg = string.Empty;
            foreach (var passenger in passengers)
            {
                //乘客国籍
                if (passenger.country != null)
                {
                    var country = passenger.country;
                    if (string.IsNullOrEmpty(country.Id))
                    {
                        // A country with an Id but no Name still has countryId set here; only its
                        // message is added.
                        msg += passenger.name + "无国籍信息 ";
                    }
                    else
                    {
                        passenger.countryId = country.Id;
                        if (string.IsNullOrEmpty(country.Name))
                        {
                            msg += passenger.name + "无国籍名称信息 ";
                        }
                    }
                }
                else
                {
                    msg += passenger.name + " 无国籍信息！";
                }

                //乘客与航次的关系
                if (passenger.cruisePlan != null)
                {
                    var cruisePlan = passenger.cruisePlan;
                    if (string.IsNullOrEmpty(cruisePlan.Id))
                    {
                        // An empty plan Id adds only the passenger name to the error text.
                        msg += passenger.name + " ";
                    }
                    else
                    {
                        passenger.cruisePlanId = cruisePlan.Id;
                        if (passenger.throughPort != null)
                        {
                            if (passenger.throughPort.port != null)
                            {
                                passenger.throughPortId = passenger.throughPort.port.id;
                            }
                            else
                            {
                                msg += passenger.name + " ";
                            }
                            // A through-port status of "awayed" marks the plan "outaway"; any
                            // other value marks it "underway".
                            cruisePlan.ActiveStatus = passenger.throughPort.Status == "awayed" ? "outaway" : "underway";
                        }

                        // Runs even when throughPort is null, so the plan takes whatever
                        // throughPortId the passenger already holds.
                        cruisePlan.ThroughPortId = passenger.throughPortId;

                        //冗余航次的字段在乘客
                        if (cruisePlan.cruise != null)
                        {
                            cruisePlan.CruiseId = cruisePlan.cruise.id;
                            cruisePlan.CruiseName = cruisePlan.cruise.name;
                            cruisePlan.CruiseEName = cruisePlan.cruise.ename;
                        }
                        if (cruisePlan.dept != null)
                        {
                            cruisePlan.DeptId = cruisePlan.dept.id;
                            cruisePlan.DeptName = cruisePlan.dept.name;
                        }
                        if (cruisePlan.arrive != null)
                        {
                            cruisePlan.ArriveId = cruisePlan.arrive.id;
                            cruisePlan.ArrivedName = cruisePlan.arrive.name;
                        }
                        if (cruisePlan.routes != null)
                        {
                            cruisePlan.RouteId = cruisePlan.routes.id;
                            cruisePlan.RouteName = cruisePlan.routes.name;
                        }
                    }
                }
                else
                {
                    msg += passenger.name + " ";
                }
            }

            if (!string.IsNullOrEmpty(msg))
            {
                string tip = "乘客信息不全，数据丢弃！";
                throw new ArgumentNullException(tip + msg);
            }
        }

        /// <summary>
        /// Schema upgrade: queries the ageType column, and when CommonDal.CkTableInfo returns true,
        /// adds ageType (default 0) and remark to Passenger in one batch. Both columns are added
        /// together, so the batch expects both to be absent. Any exception is passed to the caller.
        /// </summary>
        public void CkTableInfo()
        {
            string sqlstr = "select ageType from Passenger";
            string msg = @"ALTER TABLE [Passenger] add [ageType] int DEFAULT 0 NULL ;ALTER TABLE [Passenger] add [remark] nvarchar(100) NULL ;";
            try
            {
                if (CommonDal.CkTableInfo(sqlstr))
                {
                    CommonDal.MdfTable(msg);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lighter key copy used for update and delete messages: it copies the country, plan
        /// and port ids but none of the voyage details. Unlike PassengerAddFK, it copies the plan
        /// Id even when empty. A missing port sets the plan's ThroughPortId to an empty string and
        /// is reported. Errors are collected and thrown after the loop.
        /// </summary>
        public void AddThroughPortIdFK(List<Passenger> passengers)
        {
            string msg = string.Empty;
            foreach (var passenger in passengers)
            {
                //乘客国籍
                if (passenger.country != null)
                {
                    var country = passenger.country;
                    if (string.IsNullOrEmpty(country.Id))
                    {
                        msg += passenger.name + "无国籍信息 ";
                    }
                    else
                    {
                        passenger.countryId = country.Id;
                        if (string.IsNullOrEmpty(country.Name))
                        {
                            msg += passenger.name + "无国籍名称信息 ";
                        }
                    }
                }
                else
                {
                    msg += passenger.name + " 无国籍信息！";
                }

                //乘客与航次的关系
                if (passenger.cruisePlan != null)
                {
                    passenger.cruisePlanId = passenger.cruisePlan.Id;
                    passenger.cruisePlan.ThroughPortId = passenger.throughPort == null ? "" :
                                        passenger.throughPort.port == null ? "" : passenger.throughPort.port.id;
                }
                else
                {
                    msg += passenger.name + " 无航次信息！";
                }

                //增加港口id
                if (passenger.throughPort != null)
                {
                    if (passenger.throughPort.port != null)
                    {
                        passenger.throughPortId = passenger.throughPort.port.id;
                    }
                    else
                    {
                        msg += passenger.name + " ";
                    }
                }
                else
                {
                    msg += passenger.name + " ";
                }
            }

            if (!string.IsNullOrEmpty(msg))
            {
                string tip = "乘客无经停港信息，数据丢弃！";
                throw new ArgumentNullException(tip + msg);
            }
        }

        /// <summary>
        /// Any type other than "cruisePlan" is treated as a passenger message and reads
        /// baseMsg.body.
        /// </summary>
        public void OptReceivedData(BaseMessage baseMsg)
        {
            var eventType = baseMsg.eventType;   //事件
            var type = baseMsg.type;    //类型

            if (type == "cruisePlan")
            {
                var cruisePlanList = baseMsg.cruisePlans;

                DoCruisePlan(cruisePlanList, eventType);
            }
            else
            {
                var passengers = baseMsg.body;

                DoPassenger(passengers, eventType);
            }
        }

        /// <summary>
        /// Only "update" and "delete" are accepted; any other event throws
        /// InvalidOperationException before anything is written.
        /// </summary>
        private void DoCruisePlan(List<CruisePlan> cruisePlan, string optType)
        {
            switch (optType)
            {
                case "update":
                    CommonDal.UpdateCruisePlanData(cruisePlan);
                    break;
                case "delete":
                    CommonDal.DeleteCruisePlanData(cruisePlan);
                    break;
                default:
                    throw new InvalidOperationException(string.Format("传入事件类型【{0}】错误,无法处理！", optType));
            }
        }

        /// <summary>
        /// Key checks run before any database write, so a rejected batch leaves the store
        /// untouched. "create" inserts a fresh copy of each passenger; "update" and "delete" only
        /// copy the keys needed to find existing rows.
        /// </summary>
        private void DoPassenger(List<Passenger> passengers, string optType)
        {
            switch (optType)
            {
                case "create":
                    passengers = CkPsgBoardStaus(passengers);  //过滤掉非登船的乘客
                    PassengerAddFK(passengers);
                    //老版本接口不会发送数据有删除事件，所以先删除再插入
                    CommonDal.DeleteAllData(passengers); //删除以前如果存在相同的数据   
                    CommonDal.InsertAllData(passengers); //插入新的数据
                    break;
                case "update":
                    AddThroughPortIdFK(passengers);
                    CommonDal.updateAllData(passengers);
                    break;
                case "delete":
                    AddThroughPortIdFK(passengers);
                    CommonDal.DeleteAllData(passengers);
                    break;
                default:
                    throw new InvalidOperationException(string.Format("传入事件类型【{0}】错误,无法处理！", optType));
            }
        }

        /// <summary>
        /// 过滤掉非登船的乘客
        /// </summary>
        /// <param name="passengers"></param>
        /// <returns></returns>
        private List<Passenger> CkPsgBoardStaus(List<Passenger> passengers)
        {
            var passengersList = new List<Passenger>();
            foreach (var pg in passengers)
            {
                if (pg.status != "board")  //不是已登船的，要查询数据库
                {
                    // The id is written into a quoted SQL literal, so it passes through
                    // EscapeSqlValue first.
                    var sqlstr = string.Format(" select id from passenger where Status='board' and  Id='{0}' ", EscapeSqlValue(pg.id));
                    var isExist = CommonDal.IsBoardPsg(sqlstr);
                    if (!isExist)
                    {
                        passengersList.Add(pg);
                    }
                }
                else
                {
                    passengersList.Add(pg);
                }
            }
            return passengersList;
        }

        /// <summary>
        /// Turns null into an empty string; any other value becomes its ToString with each single
        /// quote doubled, to fit inside a single-quoted SQL literal. Example: O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Mirrors OptSendMsg with the statuses swapped. Flag 2 sets "noboarding" and returns an
        /// update message with the row read back; flag 1 sets "noboarding" locally only; flag 0
        /// restores "board". For any flag other than 2, the returned message has no body, type or
        /// msgId.
        /// </summary>
        public BaseMessage OptCancelSendMsg(PassengerArgs psgArgs, CardInfo cardinfo)
        {
            var returnVal = new BaseMessage();

            if (psgArgs.sendFlag == 2)
            {
                var passenger = UpdatePassenger(psgArgs, cardinfo, PassengerStatus.noboarding.ToString());
                returnVal.eventType = "update";
                returnVal.msgId = Guid.NewGuid();
                returnVal.type = "passenger";

                returnVal.body = new List<Passenger> { passenger };
            }
            else if (psgArgs.sendFlag == 1)
            {
                UpdatePassenger(psgArgs, cardinfo, PassengerStatus.noboarding.ToString());
            }
            else if (psgArgs.sendFlag == 0)
            {
                UpdatePassenger(psgArgs, cardinfo, PassengerStatus.board.ToString());
            }
            return returnVal;
        }

        /// <summary>
        /// </summary>
        /// <param name="psgArgs"></param>
        /// <param name="cardinfo"></param>
        /// <param name="sceneImgBytes"></param>
        /// <param name="cardImgBytes"></param>
        /// <returns></returns>
        public BaseMessage OptSendMsg(PassengerArgs psgArgs, CardInfo cardinfo, byte[] sceneImgBytes, byte[] cardImgBytes)
        {
            var returnVal = new BaseMessage();
            if (psgArgs.sendFlag == 2)
            {
                var passenger = UpdatePassenger(psgArgs, cardinfo, PassengerStatus.board.ToString());
                // The card image is attached only for the "身份证" certificate type and only when
                // bytes were given.
                if (psgArgs.certType == "身份证" && cardImgBytes != null)
                {
                    passenger.certImgUrl = Convert.ToBase64String(cardImgBytes);
                }
                // sceneImgBytes must not be null on this path, because Convert.ToBase64String
                // throws ArgumentNullException on null.
                passenger.sceneImgUrl = Convert.ToBase64String(sceneImgBytes);
                returnVal.eventType = "update";
                returnVal.msgId = Guid.NewGuid();
                returnVal.type = "passenger";
                returnVal.body = new List<Passenger> { passenger };
            }
            else if (psgArgs.sendFlag == 1)
            {
                UpdatePassenger(psgArgs, cardinfo, PassengerStatus.board.ToString());
            }
            else if (psgArgs.sendFlag == 0)
            {
                UpdatePassenger(psgArgs, cardinfo, PassengerStatus.noboarding.ToString());
            }
            return returnVal;
        }

        /// <summary>
        /// 删除未发出航次数据
        /// </summary>
        public void DeleteOuttimeData(string picFileDir)
        {
            List<CruisePlan> cruisePlanList = CommonDal.GetOutData();

            //删除过期数据
            CommonDal.DeleteOutData();
            try
            {
                //删除图片文件
                foreach (CruisePlan cruisePlan in cruisePlanList)
                {
                    var fileDir = Path.Combine(picFileDir, cruisePlan.Id + "\\");
                    if (Directory.Exists(fileDir))
                    {
                        Directory.Delete(fileDir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.NLoger.Log log = new EventLog.NLoger.Log();
                log.Error("删除过期数据--删除图片出错" + ex.StackTrace);
            }
        }

        /// <summary>
        /// For any flag other than 2, runs the update and returns an empty Passenger. For flag 2,
        /// appends a select on the same three keys to the same batch, so the returned row already
        /// holds the update. Indexing [0] throws if no row matches Id, port and plan.
        /// </summary>
        private Passenger UpdatePassenger(PassengerArgs psgArgs, CardInfo cardinfo, string status)
        {
            var passenger = new Passenger();

            var sqlstr = string.Empty;
            var paras = GetParaSInfo(ref sqlstr, psgArgs, cardinfo, status);

            if (psgArgs.sendFlag != 2)
            {
                CommonDal.UpdateEntityInfo(sqlstr, paras);
                return passenger;
            }

            sqlstr += ";select * from Passenger where Id =@Id and ThroughPortId=@ThroughPortId  and CruisePlanId=@CruisePlanId ";
            passenger = CommonDal.GetEntities<Passenger>(sqlstr, paras)[0];
            return passenger;
        }

        public int InsertPort(Port port)
        {
            return CommonDal.InsertPort(port);
        }

        /// <summary>
        /// Picks one of three UPDATE statements and builds parameters whose names must match its
        /// placeholders. Flag 0 changes only Status and SendFlag, and only on rows whose SendFlag
        /// is 1 or 2. For the ID-card type, card fields and both images are written; other types
        /// write the scene image and ageType. Times are stored in the sortable "s" format,
        /// yyyy-MM-ddTHH:mm:ss.
        /// </summary>
        private SQLiteParameter[] GetParaSInfo(ref string sqlstr, PassengerArgs psgArgs, CardInfo cardinfo, string status)
        {
            if (psgArgs.sendFlag == 0)
            {
                sqlstr = @" ;update Passenger set Status=@Status,SendFlag=@SendFlag  where Id =@Id and SendFlag in(1,2) and ThroughPortId=@ThroughPortId  and CruisePlanId=@CruisePlanId  ";

                return new SQLiteParameter[]
                 {
                    new SQLiteParameter("@Id",psgArgs.psId),
                    new SQLiteParameter("@Status",status),
                    new SQLiteParameter("@SendFlag",psgArgs.sendFlag),
                    new SQLiteParameter("@ThroughPortId",psgArgs.throughPortId),
                    new SQLiteParameter("@CruisePlanId",psgArgs.cruisePlanId)
                 };
            }

            //判断是否需要插入备注字段
            var remark = string.IsNullOrWhiteSpace(psgArgs.remark) ? string.Empty : psgArgs.remark;

            sqlstr = @" ;update Passenger set Status=@Status,SendFlag=@SendFlag,SceneImgUrl=@SceneImgUrl,CheckInId=@CheckInId, CheckInTime=@CheckInTime,ageType = @ageType,remark = @remark where Id =@Id and ThroughPortId=@ThroughPortId  and CruisePlanId=@CruisePlanId ";

            // The ID-card branch does not write ageType; the general statement below does not
            // write card fields or the certificate image.
            if (psgArgs.certType == CertType.身份证.ToString())
            {
                sqlstr = @" ;update Passenger set Status=@Status,Nation=@Nation,BirthDate=@BirthDate,Address=@Address,IssuesOrganization=@IssuesOrganization,ValidityFrom=@ValidityFrom,ValidityTo=@ValidityTo,Samid=@Samid,SendFlag=@SendFlag,SceneImgUrl=@SceneImgUrl,CertImgUrl=@CertImgUrl,CheckInId=@CheckInId,CheckInTime=@CheckInTime,remark=@remark  where Id =@Id and ThroughPortId=@ThroughPortId  and CruisePlanId=@CruisePlanId ";

                return new SQLiteParameter[]
                 {
                    new SQLiteParameter("@Id",psgArgs.psId),
                    new SQLiteParameter("@Status",status),new SQLiteParameter("@Nation",cardinfo.nation),
                    new SQLiteParameter("@BirthDate",cardinfo.birthDate.ToString("s")),
                    new SQLiteParameter("@Address",cardinfo.address),
                    new SQLiteParameter("@IssuesOrganization",cardinfo.issuesOrganization),
                    new SQLiteParameter("@ValidityFrom",cardinfo.validityFrom),
                    new SQLiteParameter("@ValidityTo",cardinfo.validityTo),
                    new SQLiteParameter("@Samid",cardinfo.samid),
                    new SQLiteParameter("@SendFlag",psgArgs.sendFlag),
                    new SQLiteParameter("@CertImgUrl",psgArgs.cardUrl),
                    new SQLiteParameter("@SceneImgUrl",psgArgs.sceenUrl),
                    new SQLiteParameter("@ThroughPortId",psgArgs.throughPortId),
                    new SQLiteParameter("@CruisePlanId",psgArgs.cruisePlanId),                    
                    new SQLiteParameter("@CheckInId",psgArgs.checkinId),                    
                    new SQLiteParameter("@CheckInTime",psgArgs.checkinTime.ToString("s")),
                    new SQLiteParameter("@remark",remark)
                 };
            }

            return new SQLiteParameter[]
                 {
                    new SQLiteParameter("@Id",psgArgs.psId),
                    new SQLiteParameter("@Status",status),
                    new SQLiteParameter("@SendFlag",psgArgs.sendFlag),
                    new SQLiteParameter("@SceneImgUrl",psgArgs.sceenUrl),
                    new SQLiteParameter("@ThroughPortId",psgArgs.throughPortId),
                    new SQLiteParameter("@CruisePlanId",psgArgs.cruisePlanId),                  
                    new SQLiteParameter("@CheckInId",psgArgs.checkinId),                    
                    new SQLiteParameter("@CheckInTime",psgArgs.checkinTime.ToString("s")),
                    new SQLiteParameter("@ageType",psgArgs.ageType),
                    new SQLiteParameter("@remark",remark)
                 };
        }

        /// <summary>
        /// One row per "underway" plan at this port whose departure-to-arrival window covers today
        /// and which has at least one passenger for this port. Returns display text: the name with
        /// departure time, the planned count, the checked-in count and fixed label columns (lb1 to
        /// lb4) between them.
        /// </summary>
        public DataTable GetCruiseInfo(string currentPort)
        {
            var sqlstr = @" ;select CruiseName || '(' || strftime('%Y-%m-%d %H:%M',DepartureDate) || ')'  as CruiseName
,'本港计划登船:' as lb1
, (select case when count(b.id) is null then 0 else count(b.id) end from Passenger as b where b.CruisePlanId=CruisePlan.Id and b.ThroughPortId=@CurrentPort ) as 'planNums'
,'人' as lb2, '已查验:' as lb3
,(select case when count(b.id) is null then 0 else count(b.id)  end from Passenger as b where b.CruisePlanId=CruisePlan.Id and b.Status='board' and b.ThroughPortId=@CurrentPort ) as 'passNums'
,'人' as lb4, CruisePlan.Id as CruiseId from CruisePlan inner join Port on CruisePlan.ThroughPortId=Port.Id  where [ActiveStatus]='underway' and cruisePlan.ThroughPortId=@CurrentPort and   date([DepartureDate],'+0 day','+0 year')<= date('now','+0 day','+0 year','localtime') 
 and (select count(b.id) from Passenger as b where b.CruisePlanId = CruisePlan.Id and b.ThroughPortId = @CurrentPort ) >0 and date([ArriveDate],'+0 day','+0 year')>= date('now', '+0 day', '+0 year','localtime') ";

            // This overload of GetTableInfos takes parameters keyed by name rather than as an
            // array.
            var paras = new Dictionary<string, object>
            {
                { "CurrentPort", new SQLiteParameter("@CurrentPort", currentPort) }
            };

            return CommonDal.GetTableInfos(sqlstr, paras);
        }

        /// <summary>
        /// 发送航次开关
        /// </summary>
        /// <param name="cruiseId"></param>
        /// <param name="currentPort"></param>
        /// <returns></returns>
        public BaseMessage OptSendMsgCruise(string cruiseId, string currentPort)
        {
            var returnVal = new BaseMessage();

            returnVal.eventType = "update";
            returnVal.type = "cruise";
            returnVal.msgId = Guid.NewGuid();
            returnVal.cruiseId = cruiseId;
            returnVal.currentPort = currentPort;
            return returnVal;
        }

        /// <summary>
        /// Without checkInId, only ActiveStatus and sendFlag change. With it, the check-in id and
        /// time are recorded too. In that case checkInTime must have a value, or .Value throws
        /// InvalidOperationException.
        /// </summary>
        public void UpdateCruisePlanStatus(string cruiseId, string currentPort, string activeStatus, int sendFlag, string checkInId = null, DateTime? checkInTime = null)
        {
            if (string.IsNullOrEmpty(checkInId))
            {
                var paras = new SQLiteParameter[]
                 {
                   new SQLiteParameter("@Id",cruiseId),
                   new SQLiteParameter("@SendFlag",sendFlag),
                   new SQLiteParameter("@ThroughPortId",currentPort),
                   new SQLiteParameter("@ActiveStatus",activeStatus)
                 };

                var updateCPstr = @" ;update CruisePlan set ActiveStatus=@ActiveStatus,sendFlag=@SendFlag where Id =@Id and ThroughPortId=@ThroughPortId;";

                CommonDal.UpdateEntity(updateCPstr, paras);
            }
            else
            {
                var paras = new SQLiteParameter[]
                 {
                   new SQLiteParameter("@Id",cruiseId),
                   new SQLiteParameter("@SendFlag",sendFlag),
                   new SQLiteParameter("@ThroughPortId",currentPort),
                   new SQLiteParameter("@ActiveStatus",activeStatus),
                   new SQLiteParameter("@CheckInId",checkInId),
                   new SQLiteParameter("@CheckInTime",checkInTime.Value.ToString("s"))
                 };

                var updateCPstr = @" ;update CruisePlan set ActiveStatus=@ActiveStatus,sendFlag=@SendFlag,CheckInId=@CheckInId,CheckInTime=@CheckInTime where Id =@Id and ThroughPortId=@ThroughPortId;";

                CommonDal.UpdateEntity(updateCPstr, paras);
            }
        }

        /// <summary>
        /// Stores the given string in the passenger's certificate image field; cardinfo is not
        /// read.
        /// </summary>
        private static void AddCardInfo(CardInfo cardinfo, Passenger passenger, string strSceneImg)
        {
            passenger.certImgUrl = strSceneImg;
        }

        /// <summary>
        /// Voyage overview for one port, with "序号" numbering. Plans marked 'arriveaway' are left
        /// out. An 'outaway' plan with a check-in time stays listed only while that check-in date
        /// is today or later. The plan must have passengers here and a departure-to-arrival window
        /// that covers today.
        /// </summary>
        public DataTable GetCruiseInfo(string cruiseName, DateTime? deptime, DateTime? arrivedTime, string currentPort)
        {
            var paras = GetCruiseInfoParas(cruiseName, deptime, arrivedTime);
            paras.Add("CurrentPort", new SQLiteParameter("@CurrentPort", currentPort));

            //存在当前港口有乘客的条件
            string sqlStr = @" ;select CruiseName as '船舶名称', [RouteName] as '线路', Port.Name as '当前港口', 
 strftime('%Y-%m-%d %H:%M',DepartureDate) as '发航时间', 
  case [ActiveStatus] when 'underway' then '未发航' when 'outaway' then '已发航' end  as '状态' 
,(select case when count(b.id) is null then 0 else count(b.id)  end from Passenger as b where b.CruisePlanId=CruisePlan.Id and b.Status='board' and b.ThroughPortId=@CurrentPort ) as '已查验' 
, (select case when count(b.id) is null then 0 else count(b.id) end from Passenger as b where b.CruisePlanId=CruisePlan.Id and b.Status='noboarding' and b.ThroughPortId=@CurrentPort ) as '未查验'
, strftime('%Y-%m-%d %H:%M',ArriveDate) as '到港时间', CruisePlan.Id as CruiseId 
from CruisePlan inner join Port on CruisePlan.ThroughPortId=Port.Id  
where ([ActiveStatus]<>'arriveaway' and (case when CheckInTime is not null and [ActiveStatus]='outaway'  then   date([CheckInTime],'+0 day','+0 year')>= date('now','+0 day','+0 year','localtime') else 1=1  end)) 
 and cruisePlan.ThroughPortId=@CurrentPort 
 and (select count(b.id) from Passenger as b where b.CruisePlanId = CruisePlan.Id and b.ThroughPortId = @CurrentPort ) >0 
and   date([DepartureDate],'+0 day','+0 year')<= date('now','+0 day','+0 year','localtime') 
and date([ArriveDate],'+0 day','+0 year')>= date('now', '+0 day', '+0 year','localtime') ";

            // Both optional dates bound DepartureDate: deptime as its lower limit and arrivedTime
            // as its upper limit. The name filter is a substring match.
            string sqlCdt = string.Empty;

            foreach (var para in paras)
            {
                switch (para.Key)
                {
                    case "CruiseName":
                        sqlCdt += " and CruiseName like '%' || @CruiseName || '%' ";
                        break;
                    case "DepartureDate":
                        sqlCdt += " and date([DepartureDate],'+0 day','+0 year')>= date(@DepartureDate,'+0 day','+0 year') ";
                        break;
                    case "ArriveDate":
                        sqlCdt += " and date([DepartureDate],'+0 day','+0 year')<= date(@ArriveDate,'+0 day','+0 year') ";
                        break;
                }
            }
            sqlStr += sqlCdt;

            // Passing -1 numbers the rows 1 to n, with no paging.
            return AddSeriNumToDataTable(CommonDal.GetTableInfos(sqlStr, paras), -1, -1);
        }

        /// <summary>
        /// Runs every generated statement in one call with no parameters. An empty list sends an
        /// empty SQL string.
        /// </summary>
        public void UpdatePsgStatus(List<Passenger> psglist)
        {
            CommonDal.UpdateEntityInfo(GetUpdatePsgStatusSql(psglist), new SQLiteParameter[0]);
        }

        /// <summary>
        /// Each passenger adds one statement that sets SendFlag 2 on every passenger with the same
        /// port and plan, not only the listed one. Repeated pairs just repeat the same update.
        /// </summary>
        private static string GetUpdatePsgStatusSql(List<Passenger> psglist)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var psgItem in psglist)
            {
                sb.AppendFormat(@"; update Passenger set SendFlag=2 where ThroughPortId='{0}'  and CruisePlanId='{1}' ;", EscapeSqlValue(psgItem.throughPortId), EscapeSqlValue(psgItem.cruisePlanId));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the plans with SendFlag 1 through the out parameter, and true only if there is
        /// at least one.
        /// </summary>
        public bool getUnCruisePlans(out List<CruisePlan> cruisePlanList)
        {
            var sqlstr = " select * from CruisePlan where SendFlag=1 ";
            cruisePlanList = CommonDal.GetEntities<CruisePlan>(sqlstr, new SQLiteParameter[0]);
            if (cruisePlanList.Count < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern for passengers with SendFlag 1.
        /// </summary>
        public bool GetUnPassengers(out List<Passenger> psglist)
        {
            var sqlstr = " select * from Passenger where SendFlag=1 ";
            psglist = CommonDal.GetEntities<Passenger>(sqlstr, new SQLiteParameter[0]);
            if (psglist.Count < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a key only when its value is given; the keys must match the switch cases in
        /// GetCruiseInfo.
        /// </summary>
        private Dictionary<string, object> GetCruiseInfoParas(string cruiseName, DateTime? deptime, DateTime? arrivedTime)
        {
            var paras = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(cruiseName))
            {
                paras.Add("CruiseName", new SQLiteParameter("@CruiseName", cruiseName));
            }
            if (deptime != null)
            {
                paras.Add("DepartureDate", new SQLiteParameter("@DepartureDate", deptime));
            }
            if (arrivedTime != null)
            {
                paras.Add("ArriveDate", new SQLiteParameter("@ArriveDate", arrivedTime));
            }
            return paras;
        }

        /// <summary>
        /// Certificate number and name are wrapped in % for a substring LIKE. Certificate type is
        /// added only when above 0. The port key is always added.
        /// </summary>
        private Dictionary<string, object> GetPsgInfoParas(PsgCdt psgCdt, string throughPortId, string cruisePlanId = "")
        {
            var paras = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(psgCdt.CertNumber))
            {
                paras.Add("CertNumber", new SQLiteParameter("@CertNumber", "%" + psgCdt.CertNumber + "%"));
            }
            if (!string.IsNullOrEmpty(psgCdt.PsgName))
            {
                paras.Add("Name", new SQLiteParameter("@Name", "%" + psgCdt.PsgName + "%"));
            }
            if (!string.IsNullOrEmpty(cruisePlanId))
            {
                paras.Add("CruisePlanId", new SQLiteParameter("@CruisePlanId", cruisePlanId));
            }
            if (psgCdt.CardType > 0)
            {
                paras.Add("Certtype", new SQLiteParameter("@Certtype", psgCdt.CardType));
            }
            if (!string.IsNullOrEmpty(psgCdt.boardStatus))
            {
                paras.Add("Status", new SQLiteParameter("Status", psgCdt.boardStatus));
            }
            if (!string.IsNullOrEmpty(psgCdt.CruisePlanStatus))
            {
                paras.Add("ActiveStatus", new SQLiteParameter("@ActiveStatus", psgCdt.CruisePlanStatus));
            }
            paras.Add("ThroughPortId", new SQLiteParameter("@ThroughPortId", throughPortId));

            return paras;
        }

        /// <summary>
        /// Matches on Id alone, whatever the port or plan, and returns the first row, or null when
        /// there is none.
        /// </summary>
        public Passenger GetPassenger(PassengerArgs psgArgs)
        {
            var sqlStr = "select * from Passenger where Id=@Id";
            var paras = new SQLiteParameter[] { new SQLiteParameter("@Id", psgArgs.psId) };

            return CommonDal.GetEntities<Passenger>(sqlStr, paras).FirstOrDefault();
        }

        /// <summary>
        /// True only when this plan's row for the given port is 'outaway', meaning it has already
        /// departed from that port.
        /// </summary>
        public bool CkCPIsPass(string cruisePlanId, string currentPort)
        {
            var sqlStr = @"select Id from  CruisePlan where ActiveStatus='outaway' and Id=@Id and ThroughPortId=@ThroughPortId";

            var cruisePlans = CommonDal.GetEntities<CruisePlan>(sqlStr, new SQLiteParameter[]
                {
                  new SQLiteParameter("@Id",cruisePlanId),
                  new SQLiteParameter("@ThroughPortId", currentPort)
                });

            if (cruisePlans != null)
            {
                if (cruisePlans.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
