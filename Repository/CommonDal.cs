/*
 * Runs SQL against a SQLite database file whose path and password come from the app settings, and
 * opens a new connection in every method that touches the database. The query helpers fill a
 * DataSet. They either return its first table, with a placeholder table when that table is empty,
 * or map its rows onto entity properties by case-insensitive name. The passenger and cruise plan
 * batch writers format quote-escaped values straight into one long semicolon-separated SQL string.
 * UpdateEntityInfo, DeleteAllData, updateAllData and InsertAllData run such a string in a single
 * transaction, so one failing statement rolls back the whole batch. The insert builders chain
 * single-row selects with union all, and RemoveUnionAll trims the final connector. DeleteData logs
 * failures instead of throwing, while the other writers let exceptions reach the caller.
 */
using EventLog.NLoger;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;


namespace Repository
{
    /// <summary>
    /// 业务系统通用数据库相关的操作
    /// </summary>
    public partial class CommonDal
    {
        /// <summary>
        /// 所用数据库链接及密码由配置文件读取
        /// </summary>
        readonly string conStr = "Data Source=" + Path.Combine(Directory.GetDirectoryRoot(System.Windows.Forms.Application.StartupPath), ConfigurationManager.AppSettings["dbPath"]) + ";password=" + ConfigurationManager.AppSettings["dbPassword"];

        /// <summary>
        /// 获取数据库表格数据,可以自动判断查询结果,并将查询结果返回
        /// </summary>
        /// <param name="sqlStr">sql语句</param>
        /// <param name="pars">参数</param>
        /// <param name="hasRows">是否有数据</param>
        /// <returns></returns>
        public DataTable GetTableInfos(string sqlStr, Dictionary<string, object> pars, ref bool hasRows)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            hasRows = false;
            // This placeholder is returned when the query yields no table or zero rows, so a grid
            // bound to the result shows the header text rather than nothing. hasRows tells the
            // caller which case it got.
            dt.Columns.Add("未找到符合条件的数据！", Type.GetType("System.String"));
            dt.Columns.Add("", Type.GetType("System.String"));
            dt.Columns.Add("", Type.GetType("System.String"));
            // Only the first result table is looked at; any further tables from multi-statement
            // SQL are ignored.
            ds = GetSetInfos(sqlStr, pars);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Once rows exist, the placeholder is dropped and the query's own table is
                    // returned unchanged, with hasRows set to true.
                    dt.Columns.Clear();
                    dt = ds.Tables[0];
                    hasRows = true;
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取行数
        /// </summary>
        /// <param name="sqlStr">sql语句</param>
        /// <param name="pars">参数</param>
        /// <returns></returns>
        public int GetTableRowNums(string sqlStr, Dictionary<string, object> pars)
        {
            DataSet ds = new DataSet();
            ds = GetSetInfos(sqlStr, pars);
            int rows = 0;
            if (ds.Tables.Count > 0)
            {
                // Expects a result of exactly one row, such as a count, and parses its first cell
                // as an int. For example, a count of 7 returns 7. Zero rows, two or more rows, or
                // a cell that does not parse all give 0. A NULL cell also gives 0, because its
                // ToString is empty.
                if (ds.Tables[0].Rows.Count == 1)
                {
                    try
                    {
                        int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out rows);
                    }
                    catch (Exception)
                    {
                        rows = 0;
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// 获取数据库表格数据,可以自动判断查询结果,并将查询结果返回
        /// </summary>
        /// <param name="sqlStr">sql语句</param>
        /// <param name="pars">参数</param>
        /// <param name="hasRows">是否有数据</param>
        /// <returns></returns>
        public DataTable GetTableInfos(string sqlStr, SQLiteParameter[] pars, ref bool hasRows)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            hasRows = false;
            dt.Columns.Add("未找到符合条件的数据！", Type.GetType("System.String"));
            dt.Columns.Add("", Type.GetType("System.String"));
            dt.Columns.Add("", Type.GetType("System.String"));
            // Same placeholder logic as the dictionary overload. ExistPort depends on hasRows
            // being reset to false here before the query runs.
            ds = GetSetInfos(sqlStr, pars);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dt.Columns.Clear();
                    dt = ds.Tables[0];
                    hasRows = true;
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取数据库表格数据
        /// </summary>
        /// <param name="sqlStr">sql语句</param>
        /// <param name="pars">参数</param>
        /// <returns></returns>
        public DataTable GetTableInfos(string sqlStr, Dictionary<string, object> pars)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // This overload uses a two-column placeholder and reports no hasRows, so callers can
            // spot an empty result only by the placeholder column.
            dt.Columns.Add("未找到符合条件的数据！", Type.GetType("System.String"));
            dt.Columns.Add("", Type.GetType("System.String"));
            ds = GetSetInfos(sqlStr, pars);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dt.Columns.Clear();

                    dt = ds.Tables[0];
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取数据库数据集
        /// </summary>
        /// <param name="sqlStr">sql语句</param>
        /// <param name="pars">输入参数</param>
        /// <returns></returns>
        public DataSet GetSetInfos(string sqlStr, SQLiteParameter[] pars)
        {
            DataSet ds = new DataSet();
            // The adapter's Fill opens the closed connection itself and closes it again, which is
            // why there is no explicit Open here.
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                using (SQLiteCommand cmdObj = new SQLiteCommand(sqlStr, conObj))
                {
                    // An empty array is fine and adds nothing. The array itself must not be null,
                    // because Length is read first.
                    if (pars.Length > 0)
                    {
                        cmdObj.Parameters.AddRange(pars);
                    }
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdObj))
                    {
                        da.Fill(ds);
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public DataSet GetSetInfos(string sqlStr, Dictionary<string, object> pars)
        {
            DataSet ds = new DataSet();
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                using (SQLiteCommand cmdObj = new SQLiteCommand(sqlStr, conObj))
                {
                    // The dictionary keys are never used. Each value is cast to SQLiteParameter,
                    // so its name comes from the parameter object, and a value of any other type
                    // throws InvalidCastException.
                    if (pars != null)
                    {
                        foreach (KeyValuePair<string, object> item in pars)
                        {
                            cmdObj.Parameters.Add((SQLiteParameter)item.Value);
                        }
                    }
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmdObj))
                    {
                        da.Fill(ds);
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// 获取通用实体集合
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="sqlStr">查询语句</param>
        /// <param name="pars">参数</param>
        /// <returns></returns>
        public List<T> GetEntities<T>(string sqlStr, SQLiteParameter[] pars)
        {
            // Only the first result table is mapped into entities.
            DataSet ds = GetSetInfos(sqlStr, pars);
            DataTable dt = ds.Tables[0];
            return GetListInfo<T>(dt, typeof(T));
        }

        /// <summary>
        /// 获取实体集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <param name="tType"></param>
        /// <returns></returns>
        public List<T> GetListInfo<T>(DataTable dt, Type tType)
        {
            List<T> list = new List<T>();
            //获得此模型的公共属性  
            PropertyInfo[] propertys = tType.GetProperties();
            // Every row gets a new instance from Activator.CreateInstance, so the type needs a
            // public parameterless constructor.
            foreach (DataRow dr in dt.Rows)
            {
                object entity = Activator.CreateInstance(tType);

                foreach (DataColumn dc in dt.Columns)
                {

                    // Columns and properties are paired by case-insensitive name. A column with no
                    // matching property is ignored, and a property with no column keeps its
                    // default value.
                    foreach (PropertyInfo pi in propertys)
                    {
                        if (dc.ColumnName.ToLower() == pi.Name.ToLower())
                        {
                            // SQLite usually returns dates as text, so a DateTime property fed
                            // from a non-DateTime column is parsed instead of assigned. NULL or
                            // unparseable text leaves dTime at DateTime.MinValue. Any other column
                            // value must already be assignable to the property type, or SetValue
                            // throws.
                            if (pi.PropertyType == typeof(DateTime) && dc.DataType != typeof(DateTime))
                            {
                                var value = dr[dc.ColumnName] == DBNull.Value ? null : dr[dc.ColumnName];
                                DateTime dTime;
                                DateTime.TryParse(Convert.ToString(value), out dTime);
                                pi.SetValue(entity, dTime, null);
                            }
                            else
                                pi.SetValue(entity, dr[dc.ColumnName] == DBNull.Value ? null : dr[dc.ColumnName], null);
                        }
                        else
                            continue;
                    }
                }
                // The cast succeeds only when tType is T or a type assignable to T.
                list.Add((T)entity);
            }
            return list;
        }

        /// <summary>
        /// 更新数据实体
        /// </summary>
        /// <param name="sqlstr">sql语句</param>
        /// <param name="pars">参数</param>
        /// <returns></returns>
        public int UpdateEntityInfo(string sqlstr, SQLiteParameter[] pars)
        {
            int result = 0;
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                // The connection is opened explicitly because a transaction has to be begun on an
                // open connection.
                conObj.Open();
                // Every statement in sqlstr runs under this one transaction, including the
                // multi-statement batches that the builders below join with semicolons.
                using (SQLiteTransaction transObj = conObj.BeginTransaction())
                {
                    //更新实体
                    using (SQLiteCommand command = new SQLiteCommand(sqlstr, conObj))
                    {
                        // Batch callers pass an empty array, because their values are already
                        // formatted into the SQL text.
                        if (pars.Length > 0)
                        {
                            command.Parameters.AddRange(pars);
                        }
                        command.Transaction = transObj;
                        try
                        {
                            result = command.ExecuteNonQuery();
                            // The commit happens only after all statements have run. Any exception
                            // rolls all of them back and is then thrown again to the caller.
                            transObj.Commit();
                        }
                        catch (Exception ex)
                        {
                            transObj.Rollback();
                            throw ex;
                        }
                    }
                }
                conObj.Close();
            }
            return result;
        }

        /// <summary>
        /// 批量删除乘客及其无乘客的航次
        /// </summary>
        /// <param name="passengers"></param>
        public void DeleteAllData(List<Entity.Passenger> passengers)
        {
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                // The passenger deletes and the follow-up deletes of now-empty plans share one
                // transaction, so a failure keeps both the passengers and their plans.
                conObj.Open();
                using (SQLiteTransaction transObj = conObj.BeginTransaction())
                {
                    //1执行删除
                    using (SQLiteCommand command = new SQLiteCommand(GetDelteQ(passengers), conObj))
                    {
                        command.Transaction = transObj;
                        try
                        {
                            command.ExecuteNonQuery();
                            transObj.Commit();
                        }
                        catch (Exception ex)
                        {
                            transObj.Rollback();
                            throw ex;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 删除过期数据
        /// </summary>
        public void DeleteData(string sqlStr, string errInfo)
        {
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                // No transaction is used. In SQLite autocommit mode each statement commits on its
                // own, so statements that ran before a failing one stay applied.
                conObj.Open();

                //执行删除
                using (SQLiteCommand command = new SQLiteCommand(sqlStr, conObj))
                {
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // The error is logged with the errInfo prefix and the stack trace and is
                        // not rethrown, so the caller gets no signal that the delete failed.
                        Log lg = new Log();
                        lg.Error(errInfo + ":" + ex.StackTrace);
                    }
                }

            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="passengers"></param>
        internal void updateAllData(List<Entity.Passenger> passengers)
        {
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                // GetUpdateQ is called with its default type, so the batch covers passenger rows,
                // their countries and their underway cruise plans, all committed together.
                conObj.Open();
                using (SQLiteTransaction transObj = conObj.BeginTransaction())
                {
                    //1执行更新
                    using (SQLiteCommand command = new SQLiteCommand(GetUpdateQ(passengers), conObj))
                    {
                        command.Transaction = transObj;
                        try
                        {
                            command.ExecuteNonQuery();
                            transObj.Commit();
                        }
                        catch (Exception ex)
                        {
                            transObj.Rollback();
                            throw ex;
                        }
                    }
                }
                conObj.Close();
            }
        }


        #region 所有表数据操作
        ///  <summary>
        ///  向表中存入数据
        ///  </summary>
        /// <param name="sqlStr">sql</param>
        public void MdfTable(string sqlStr)
        {
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                // Runs any non-query SQL without a transaction; errors go back to the caller.
                conObj.Open();

                //执行
                using (SQLiteCommand command = new SQLiteCommand(sqlStr, conObj))
                {
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }

            }
        }

        /// <summary>
        /// 检测表字段
        /// </summary>
        /// <param name="sqlStr"></param>
        public bool CkTableInfo(string sqlStr)
        {
            bool isExist = false;
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                conObj.Open();
                using (SQLiteCommand command = new SQLiteCommand(sqlStr, conObj))
                {
                    try
                    {
                        // When the statement succeeds, the method returns false.
                        command.ExecuteNonQuery();
                    }
                    catch (SQLiteException ex)
                    {
                        string message = ex.Message;
                        // Only a SQLiteException whose message contains the text ageType gives
                        // true. Any other failure is rethrown, so true means the statement failed
                        // on that name.
                        if (ex.Message.Contains("ageType"))
                        {
                            isExist = true;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            return isExist;
        }


        /// <summary>
        /// 批量同时插入乘客信息及其对应的航次信息
        /// </summary>
        /// <param name="passengers"></param>
        public void InsertAllData(List<Entity.Passenger> passengers)
        {
            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                conObj.Open();

                // Everything GetExcuteQ builds (passenger inserts, plan updates, plan inserts and
                // country inserts) commits or rolls back as one unit.
                using (SQLiteTransaction transObj = conObj.BeginTransaction())
                {
                    //1执行插入

                    using (SQLiteCommand command = new SQLiteCommand(GetExcuteQ(passengers), conObj))
                    {
                        command.Transaction = transObj;
                        try
                        {
                            command.ExecuteNonQuery();
                            transObj.Commit();
                        }
                        catch (SQLiteException ex)
                        {
                            var err = ex.Message;
                            // A constraint violation, such as a duplicate key, is replaced by a
                            // fixed message after the whole batch is rolled back. Other SQLite
                            // errors keep their own message text in the new exception.
                            if (ex.Message.Contains("constraint failed"))
                            {
                                err = "主键冲突。存在重复数据!丢弃该数据！";
                            }
                            transObj.Rollback();
                            throw new Exception(err);
                        }
                        catch (Exception ex)
                        {
                            transObj.Rollback();
                            throw ex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="sqlStr">语句sql</param>
        /// <param name="pars">参数</param>
        public int UpdateEntity(string sqlStr, SQLiteParameter[] pars)
        {
            int result = 0;

            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                // Works like UpdateEntityInfo but without a transaction, so in multi-statement SQL
                // a failure leaves the earlier statements applied.
                conObj.Open();

                //更新实体
                using (SQLiteCommand command = new SQLiteCommand(sqlStr, conObj))
                {
                    if (pars.Length > 0)
                    {
                        command.Parameters.AddRange(pars);
                    }
                    result = command.ExecuteNonQuery();
                }
                conObj.Close();
            }
            return result;
        }
        #endregion


        /// <summary>
        /// 批量删除航次离队数据
        /// </summary>
        /// <param name="cruisePlan"></param>
        /// <returns></returns>
        internal void DeleteCruisePlanData(List<Entity.CruisePlan> cruisePlan)
        {

            StringBuilder strQ = new StringBuilder();
            foreach (var item in cruisePlan)
            {
                item.ThroughPortId = item.ThroughPortId ?? item.currentPort;
                // The where clause matches on Id alone, so every row with that Id is deleted
                // whatever its ThroughPortId.
                strQ.AppendFormat(";delete from CruisePlan where Id='{0}' ", Sql(item.Id));
            }
            // Each statement starts with a semicolon so that they join into one batch run in a
            // single transaction. The empty parameter array is used because the values are already
            // inside the text.
            UpdateEntityInfo(strQ.ToString(), new SQLiteParameter[] { });

        }

        /// <summary>
        /// 批量修改航次计划数据
        /// </summary>
        /// <param name="cruisePlan"></param>
        public void UpdateCruisePlanData(List<Entity.CruisePlan> cruisePlan)
        {

            StringBuilder strQ = new StringBuilder();
            foreach (var item in cruisePlan)
            {
                // A missing ThroughPortId falls back to currentPort, because the where clause
                // below matches on both Id and ThroughPortId.
                item.ThroughPortId = item.ThroughPortId ?? item.currentPort;
                // The placeholders are out of order: {1} and {2} feed the where clause, and
                // CheckInTime takes throughPortdepartureDate. Dates use the sortable "s" format,
                // yyyy-MM-ddTHH:mm:ss.
                strQ.AppendFormat(";update CruisePlan set ActiveStatus='{0}' , RouteName='{3}'  , CruiseName='{4}' , DepartureDate='{5}' , ArriveDate='{6}' , CheckInTime='{7}' where Id='{1}' and ThroughPortId='{2}' ", Sql(item.ActiveStatus), Sql(item.Id), Sql(item.ThroughPortId), Sql(item.RouteName), Sql(item.CruiseName), item.DepartureDate.ToString("s"), item.ArriveDate.ToString("s"), item.throughPortdepartureDate.ToString("s"));
            }
            UpdateEntityInfo(strQ.ToString(), new SQLiteParameter[] { });
        }


        /// <summary>
        /// 修改登船人员信息
        /// </summary>
        /// <param name="psId"></param>
        public Entity.Passenger UpdatePassenger(string psId)
        {
            Entity.Passenger psg = null;


            return psg;
        }


        #region 批量执行新增乘客信息语句
        /// <summary>
        /// 批量执行新增航次信息语句
        /// </summary>
        /// <param name="cruisePlans"></param>
        /// <returns></returns>
        private string GetCruisePlanInsertQ(List<Entity.CruisePlan> cruisePlans)
        {
            // Builds a single insert fed by a chain of one-row selects joined with union all. Each
            // select is wrapped in a guard that returns no row when a CruisePlan with the same id
            // and ThroughPortId already exists, so stored plans are skipped instead of being
            // inserted again.
            var sqlCruisePlan = new StringBuilder(@"  ;insert into CruisePlan (Id, DeptId, ArriveId,CruiseId,RouteId,DepartureDate,ActiveStatus,TravelDay,ArriveDate,CruiseName,CruiseEName,DeptName,ArrivedName,RouteName,ThroughPortId)");
            foreach (var item in cruisePlans)
            {

                // A null entry, which is what a passenger without a cruisePlan contributes, stops
                // the whole batch from being built.
                if (item == null)
                {
                    throw new ArgumentNullException("传入航次计划(cruisePlan)为空，无法处理,数据将丢弃！", new ArgumentNullException());
                }

                // TravelDay is written without quotes, so it goes in as a numeric literal. Every
                // other value is a quoted string with its quotes doubled by Sql. {14} appears
                // twice, once as a column and once in the guard.
                sqlCruisePlan.AppendFormat(@" select * from ( select '{0}' as id,'{1}' as DeptId,'{2}' as ArriveId,'{3}' as CruiseId,'{4}' as RouteId,'{5}' as DepartureDate,'{6}' as ActiveStatus,{7} as TravelDay,'{8}' as ArriveDate,'{9}' as CruiseName,'{10}' as CruiseEName,'{11}' as DeptName,'{12}' as ArrivedName,'{13}' as RouteName,'{14}' as ThroughPortId ) as tp   where (select count(0) from CruisePlan where id = tp.id  and ThroughPortId='{14}') == 0  union all ",
                  Sql(item.Id), Sql(item.DeptId), Sql(item.ArriveId), Sql(item.CruiseId), Sql(item.RouteId), item.DepartureDate.ToString("s"), Sql(item.ActiveStatus), item.TravelDay, item.ArriveDate.ToString("s"), Sql(item.CruiseName), Sql(item.CruiseEName), Sql(item.DeptName), Sql(item.ArrivedName), Sql(item.RouteName), Sql(item.ThroughPortId));
            }
            return RemoveUnionAll(sqlCruisePlan);
        }

        /// <summary>
        /// 判断当前航次是否存在登船人员
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public bool IsBoardPsg(string sqlStr)
        {
            Object obj = string.Empty;

            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                conObj.Open();

                //执行查询

                using (SQLiteCommand command = new SQLiteCommand(sqlStr, conObj))
                {
                    try
                    {
                        // ExecuteScalar returns null only when the query yields no rows. A row
                        // whose first column is NULL comes back as DBNull.Value, which is not
                        // null, so it still counts as true.
                        obj = command.ExecuteScalar();
                    }

                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            return obj != null;
        }

        /// <summary>
        /// 批量执行新增国籍语句
        /// </summary>
        /// <param name="countries"></param>
        /// <returns></returns>
        private string GetCountryInsertQ(List<Entity.Country> countries)
        {

            var countrySQL = new StringBuilder(@" ;insert into country (Id,Name,EName,ShortName)");
            foreach (var item in countries)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("传入国籍信息(country)为空，无法处理,数据将丢弃！", new ArgumentNullException());
                }
                // Guarded the same way as the plan insert but on id alone, so a country that is
                // already stored keeps its old names.
                countrySQL.AppendFormat(@" select * from ( select '{0}' as id,'{1}' as Name,'{2}' as EName,'{3}' as ShortName ) as tp   where(select count(0) from country where id = tp.id) == 0  union all ", Sql(item.Id), Sql(item.Name), Sql(item.EName), Sql(item.ShortName));
            }
            return RemoveUnionAll(countrySQL);
        }

        /// <summary>
        /// 插入或更新口岸信息
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public int InsertPort(Entity.Port port)
        {
            int result;
            // The existence check and the insert or update each open their own connection. The
            // branch is chosen from the table state seen at check time, and the affected row count
            // is returned.
            if (!ExistPort(port.id))
                result = InsertPortOpt(port);
            else
                result = UpdatePortOpt(port);

            return result;
        }

        /// <summary>
        /// 更新口岸
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private int UpdatePortOpt(Entity.Port port)
        {
            int res = 0;

            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                conObj.Open();

                //执行更新
                using (SQLiteCommand command = new SQLiteCommand(";update Port set Name=@Name where Id=@Id", conObj))
                {
                    // Here the values are bound as parameters instead of being formatted into the
                    // SQL text.
                    command.Parameters.Add(new SQLiteParameter("@Id", port.id));
                    command.Parameters.Add(new SQLiteParameter("@Name", port.name));
                    res = command.ExecuteNonQuery();
                }
                conObj.Close();
            }
            return res;
        }

        /// <summary>
        /// 执行插入口岸信息
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private int InsertPortOpt(Entity.Port port)
        {
            int result = 0;

            using (SQLiteConnection conObj = new SQLiteConnection(conStr))
            {
                conObj.Open();

                //执行插入
                using (SQLiteCommand command = new SQLiteCommand(";insert into Port(Id,Name) values (@Id, @Name)", conObj))
                {
                    command.Parameters.Add(new SQLiteParameter("@Id", port.id));
                    command.Parameters.Add(new SQLiteParameter("@Name", port.name));
                    result = command.ExecuteNonQuery();
                }
                conObj.Close();
            }
            return result;
        }

        /// <summary>
        /// 判断口岸是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool ExistPort(string id)
        {
            // The initial true never survives. GetTableInfos first resets hasRows to false and
            // sets it back to true only when the select returns at least one row.
            bool resBool = true;
            GetTableInfos(";select Id from Port where Id=@Id", new SQLiteParameter[] { new SQLiteParameter("@Id", id) }, ref resBool);
            return resBool;
        }

        /// <summary>
        /// 删除过期数据
        /// </summary>
        public void DeleteOutData()
        {

            StringBuilder sqlStrBuilder = new StringBuilder();

            // Deletes plans whose ArriveDate plus one day falls on or before today's local date. A
            // plan that arrived yesterday is removed, while one arriving today survives until
            // tomorrow. Plans are kept if SendFlag is 1 (NULL counts as 0) or if any of their
            // passengers has SendFlag 1.
            sqlStrBuilder.Append(@";delete from  CruisePlan where date([ArriveDate],'+1 day','+0 year')<= date('now', '+0 day', '+0 year','localtime') and case when SendFlag is null then 0 else SendFlag end<>1 and(select count(p.id) from Passenger p where p.CruisePlanId = CruisePlan.Id and p.SendFlag = 1) = 0");
            // This runs after the plan delete in the same string, so it also removes the
            // passengers orphaned by it. Any unsent passenger whose CruisePlanId matches no plan
            // is dropped.
            sqlStrBuilder.Append(";delete from Passenger where   case when SendFlag is null then 0 else SendFlag end <> 1 and(select count(p.id) from CruisePlan p where Passenger.CruisePlanId = p.Id ) = 0;");
            // Goes through DeleteData, so each statement commits separately, and failures are
            // logged rather than thrown.
            DeleteData(sqlStrBuilder.ToString(), "删除过期数据失败:");
        }

        /// <summary>
        /// 首先执行查询上传数据:过期数据
        /// </summary>
        public List<Entity.CruisePlan> GetOutData()
        {
            // Uses the same predicate as the first delete in DeleteOutData. When run before that
            // method, it returns exactly the plans the delete is about to remove.
            return GetEntities<Entity.CruisePlan>(@" select cp.* from CruisePlan as cp where date(cp.[ArriveDate], '+1 day', '+0 year') <= date('now', '+0 day', '+0 year','localtime') and case when cp.SendFlag is null then 0 else cp.SendFlag end <> 1 and (select count(p.id) from Passenger p where p.CruisePlanId = cp.Id and p.SendFlag = 1) = 0 ", new SQLiteParameter[] { });
        }

        /// <summary>
        /// 批量执行新增乘客语句
        /// </summary>
        /// <param name="passengers"></param>
        /// <returns></returns>
        private string GetPassengerInsertQ(List<Entity.Passenger> passengers)
        {

            // Unlike the plan and country inserts, these selects carry no existence guard. A row
            // that violates a table constraint makes the whole batch fail, which InsertAllData
            // then reports.
            StringBuilder sqlPassenger = new StringBuilder(@"  ;insert into Passenger (id,Name,Sex,CertType,CertNumber,CountryId,Status,PassengerType,CertImgUrl,SceneImgUrl,Team,ThroughPortId,CruisePlanId) ");
            foreach (var item in passengers)
            {
                // sex and certType are written unquoted as numeric literals; all other values are
                // quoted.
                sqlPassenger.AppendFormat(@" select '{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}' union all "
                                 , Sql(item.id), Sql(item.name), item.sex, item.certType, Sql(item.certNumber)
                                 , Sql(item.countryId), Sql(item.status), Sql(item.passengerType), Sql(item.certImgUrl), Sql(item.sceneImgUrl), Sql(item.team), Sql(item.throughPortId), Sql(item.cruisePlanId));

            }

            return RemoveUnionAll(sqlPassenger);
        }

        /// <summary>
        /// 批量执行更新乘客语句
        /// </summary>
        /// <param name="passengers"></param>
        /// <returns></returns>
        private string GetPassengerUpdateQ(List<Entity.Passenger> passengers)
        {
            StringBuilder sqlPassenger = new StringBuilder(@"");
            foreach (var item in passengers)
            {
                // Each row is matched on id, ThroughPortId and CruisePlanId together, so a
                // passenger stored under another plan or port is left untouched.
                sqlPassenger.AppendFormat(@" ;update Passenger set Name='{0}',Sex='{1}',PassengerType='{2}',Team='{3}',countryId='{7}',certType='{8}',certNumber='{9}', Status='{10}' where id='{4}'  and ThroughPortId='{5}' and CruisePlanId='{6}' "
                                 , Sql(item.name), Sql(item.sex), Sql(item.passengerType), Sql(item.team), Sql(item.id), Sql(item.throughPortId), Sql(item.cruisePlanId), Sql(item.countryId), Sql(item.certType), Sql(item.certNumber), Sql(item.status));
                // Upserts the passenger's country: the update renames an existing Id, and the
                // insert adds the country only when that Id is missing. item.country must be
                // non-null.
                sqlPassenger.AppendFormat(@" ;update Country set [Name]='{1}',[EName]='{2}',[ShortName]='{3}' where [Id]='{0}' ;INSERT INTO [Country] ([Id],[Name] ,[EName],[ShortName]) select a.[Id], a.[Name], a.[EName], a.[ShortName] from(select '{0}' as [Id], '{1}' as [Name], '{2}' [EName], '{3}' [ShortName]) as a  where a.[Id] not in (select [Id] from[Country]) "
                                 , Sql(item.country.Id), Sql(item.country.Name), Sql(item.country.EName), Sql(item.country.ShortName));
            }

            // Distinct keeps the first plan for each Id and ThroughPortId pair. For example, two
            // passengers on plan A at port X and one on A at port Y give two plans.
            var cruisePlans = passengers.Select(a => a.cruisePlan).Distinct(new CruisePlanIdComparer()).ToList();

            // The plan updates are appended after all passenger and country statements.
            GetUpCruisesByPsg(cruisePlans, sqlPassenger);

            return sqlPassenger.ToString();
        }

        /// <summary>
        /// 通过乘客中的航次信息更新 CruisePlan 信息
        /// </summary>
        /// <param name="cruisePlans"></param>
        /// <param name="sqlPassenger"></param>
        private static void GetUpCruisesByPsg(List<Entity.CruisePlan> cruisePlans, StringBuilder sqlPassenger)
        {
            foreach (var item in cruisePlans)
            {
                // A null plan aborts building the whole batch.
                if (item == null)
                {
                    throw new ArgumentNullException("传入航次计划(cruisePlan)为空，无法处理,数据将丢弃！", new ArgumentNullException());
                }
                //航次信息判空
                if (string.IsNullOrWhiteSpace(item.CruiseName) || string.IsNullOrWhiteSpace(item.RouteName) || string.IsNullOrWhiteSpace(item.DeptId) || string.IsNullOrWhiteSpace(item.ArriveId))
                {
                    Log lg = new Log();
                    lg.Error("航次信息为空，未更新,航次id:" + item.Id + "/portid:" + item.ThroughPortId);
                    continue;
                }

                // Only rows still marked ActiveStatus 'underway' are refreshed, and ActiveStatus
                // itself is never changed here. TravelDay goes through Sql and is quoted here,
                // unlike in the insert.
                sqlPassenger.AppendFormat(@";update CruisePlan set DeptId='{2}',   ArriveId='{3}',CruiseId='{4}',RouteId='{5}',DepartureDate='{6}',TravelDay='{7}',ArriveDate='{8}',CruiseName='{9}',CruiseEName='{10}',DeptName='{11}',ArrivedName='{12}',RouteName='{13}'  where Id='{0}' and ThroughPortId='{1}' and ActiveStatus='underway' "
                                 , Sql(item.Id), Sql(item.ThroughPortId), Sql(item.DeptId), Sql(item.ArriveId), Sql(item.CruiseId), Sql(item.RouteId), item.DepartureDate.ToString("s"), Sql(item.TravelDay), item.ArriveDate.ToString("s"), Sql(item.CruiseName), Sql(item.CruiseEName), Sql(item.DeptName), Sql(item.ArrivedName), Sql(item.RouteName));
            }
        }

        /// <summary>
        /// 批量执行更新航次计划语句
        /// </summary>
        /// <param name="cruisePlans"></param>
        /// <returns></returns>
        private string GetCruiseUpdateQ(List<Entity.CruisePlan> cruisePlans)
        {
            StringBuilder sqlCruisePlan = new StringBuilder(@"");
            // Produces only the plan update statements, with the same skip and underway rules that
            // GetUpCruisesByPsg applies.
            GetUpCruisesByPsg(cruisePlans, sqlCruisePlan);
            return sqlCruisePlan.ToString();
        }

        /// <summary>
        /// 批量执行删除乘客语句
        /// </summary>
        /// <param name="passengers"></param>
        /// <returns></returns>
        private string GetDelteQ(List<Entity.Passenger> passengers)
        {
            StringBuilder sqlPassenger = new StringBuilder(@"");
            foreach (var item in passengers)
            {
                // Passengers are deleted by id alone, across every plan and port.
                sqlPassenger.AppendFormat(@" ;delete from  Passenger where id='{0}' ", Sql(item.id));
            }

            var cruisePlans = passengers.Select(a => a.cruisePlan).Distinct(new CruisePlanIdComparer()).ToList();
            foreach (var item in cruisePlans)
            {
                // These statements follow all passenger deletes, so the count already reflects
                // them. A plan is removed only when no passenger for that plan and port remains.
                // For example, deleting one of two passengers on a plan leaves the plan in place.
                sqlPassenger.AppendFormat(@";delete from CruisePlan where Id='{0}' and ThroughPortId='{1}' and 0 = (select count(id) from passenger where ThroughPortId = '{1}' and CruisePlanId = '{0}')", Sql(item.Id), Sql(item.ThroughPortId));
            }

            return sqlPassenger.ToString();
        }


        /// <summary>
        /// 移除最后一个联合
        /// </summary>
        /// <param name="sqlInfo"></param>
        /// <returns></returns>
        private static string RemoveUnionAll(StringBuilder sqlInfo)
        {

            // Each select appended by the builders ends in "union all " (ten characters including
            // the trailing space). Cutting at the untrimmed builder's Length minus 10 therefore
            // drops the final "union all" and leaves the statement ending at the last select.
            string sql = sqlInfo.ToString().TrimEnd();
            if (sql.Length > 10)
            {
                sql = sql.Remove(sqlInfo.Length - 10);
            }
            return sql;
        }

        /// <summary>
        /// 转义 sql 字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string Sql(object value)
        {
            // Doubles every single quote so the value fits inside a single-quoted SQL literal, for
            // example it's becomes it''s. Null stays null, which AppendFormat writes as an empty
            // string.
            return value == null ? null : value.ToString().Replace("'", "''");
        }


        /// <summary>
        /// 执行新增和修改操作
        /// </summary>
        /// <param name="passengers"></param>
        /// <returns></returns>
        private string GetExcuteQ(List<Entity.Passenger> passengers)
        {
            // Passengers sharing the same plan and port produce only one plan entry.
            var cruisePlans = passengers.Select(a => a.cruisePlan).Distinct(new CruisePlanIdComparer()).ToList();

            // Countries are reduced by Id, and the first occurrence's names are the ones used.
            var countries = passengers.Select(a => a.country).Distinct(new CountryIdComparer()).ToList();

            // Order matters. The plan updates run before the guarded plan inserts, so existing
            // underway plans are refreshed, new plans are only inserted, and plans that already
            // exist are skipped by the insert guard.
            StringBuilder sqlStrBuilder = new StringBuilder();

            //批量执行乘客信息插入语句
            sqlStrBuilder.Append(GetPassengerInsertQ(passengers));

            //批量执行航次计划的更新语句
            GetUpCruisesByPsg(cruisePlans, sqlStrBuilder);

            //批量执行插入航次语句
            sqlStrBuilder.Append(GetCruisePlanInsertQ(cruisePlans));

            //批量执行国籍语句
            sqlStrBuilder.Append(GetCountryInsertQ(countries));

            return sqlStrBuilder.ToString();
        }

        /// <summary>
        /// 执行更新操作
        /// </summary>
        /// <param name="passengers"></param>
        /// <param name="type"></param>
        private string GetUpdateQ<T>(List<T> passengers, string type = "passenger")
        {
            string updateStr = string.Empty;
            // The type string picks the builder. The as casts yield null when T does not match the
            // chosen list type, and an unknown type returns an empty string.
            switch (type)
            {
                case "passenger":
                    updateStr = GetPassengerUpdateQ(passengers as List<Entity.Passenger>);
                    break;
                case "cruisePlan":
                    updateStr = GetCruiseUpdateQ(passengers as List<Entity.CruisePlan>);
                    break;
                default:
                    break;
            }

            return updateStr;
        }
        #endregion

        /// <summary>
        /// CruisePlan 比较器[Id,ThroughPortId]
        /// </summary>
        private class CruisePlanIdComparer : IEqualityComparer<Entity.CruisePlan>
        {

            public bool Equals(Entity.CruisePlan p1, Entity.CruisePlan p2)
            {
                if (p1 == null) return p2 == null;
                // Two plans are equal only when both Id and ThroughPortId match.
                return p1.Id == p2.Id && p1.ThroughPortId == p2.ThroughPortId;
            }

            public int GetHashCode(Entity.CruisePlan p)
            {
                if (p == null) return 0;
                // Hashing Id alone stays consistent with Equals, since equal plans always share an
                // Id. Plans that differ only by port land in the same bucket and are told apart by
                // Equals.
                return p.Id.GetHashCode();
            }
        }

        /// <summary>
        /// Country 比较器[Id]
        /// </summary>
        class CountryIdComparer : IEqualityComparer<Entity.Country>
        {
            public bool Equals(Entity.Country p1, Entity.Country p2)
            {
                if (p1 == null) return p2 == null;
                // Countries are equal when their Ids match; names are not compared.
                return p1.Id == p2.Id;
            }

            public int GetHashCode(Entity.Country p)
            {
                if (p == null) return 0;
                // Null hashes to 0, matching Equals, which treats two nulls as equal.
                return p.Id.GetHashCode();
            }
        }

    }
}
