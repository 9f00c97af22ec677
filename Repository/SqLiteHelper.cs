/*
 * Wraps one SQLite file path in a connection string and gives short-lived access to it. The static
 * CreateDB builds the five tables on a fresh file. Each instance method opens its own connection,
 * runs one statement and releases the connection before returning, except ExecuteReader, which
 * hands the open connection to the returned reader. No connection or transaction is shared between
 * calls, so once the tables exist the methods may be called in any order. Parameters are passed as
 * SQLiteParameter arrays and may be null when a statement has none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
namespace Repository
{
    /// <summary>
    /// 数据存取接口类
    /// </summary>
    public class SqLiteHelper
    {
        /// <summary>
        /// Set once by the constructor and read by every instance method, each of which opens a new
        /// connection from it.
        /// </summary>
        private string connectionString = string.Empty;
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dbPath">数据库文件路径（示例：@"c:/a.s3db"）</param>
        public SqLiteHelper(string dbPath)
        {
            // The path is joined in unchanged and not checked here, so a missing or wrong path
            // only shows up when a method opens a connection; for example dbPath c:/a.s3db gives
            // Data Source=c:/a.s3db;Foreign Keys=False. Foreign keys stay off, as SQLite leaves
            // them unless asked, so CreateDB's REFERENCES clauses are not enforced.
            this.connectionString = @"Data Source=" + dbPath + ";Foreign Keys=False";
        }

        /// <summary>
        /// 创建路径为dbPath数据库文件
        /// </summary>
        /// <param name="dbPath">要生成的数据库文件存放路径（示例：@"c:/a.s3db"）</param>
        public static void CreateDB(string dbPath)
        {
            // Opening a connection to a path with no file makes SQLite create an empty database
            // there, which the statements below then fill with tables.
            using (SQLiteConnection cnn = new SQLiteConnection(@"Data Source=" + dbPath))
            {
                cnn.Open();
                // One command object serves all five statements by replacing CommandText before
                // each ExecuteNonQuery. Each statement runs on its own with no transaction, so a
                // failure part way leaves the tables already created in place.
                using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                {
                    //旅客类
                    cmd.CommandText = "CREATE TABLE [Passenger]("
                        + "[Id] VARCHAR(10) PRIMARY KEY,"                                 //ID
                        + "[Name] VARCHAR(20) NOT NULL,"                                  //姓名
                        + "[Sex] int NOT NULL, "                                          //证件性别
                        + "[CertType] int NOT NULL, "                                     //证件类型
                        + "[CertNumber] varchar(50) NOT NULL,"                            //证件号码
                        + "[CountryId] varchar(10) NOT NULL REFERENCES Country([Id]),  "  //国家二位代码
                        + "[Status] varchar(10) NOT NULL, "                               //状态
                        + "[PassengerType] varchar(10) NOT NULL, "                        //人员类型
                        + "[CertImgUrl] varchar(150),  " 
                        + "[SceneImgUrl] varchar(150),  "
                        + "[Team] varchar(50),  "                          
                        + "[ThroughPortId] varchar(10) REFERENCES ThroughPort([Id]),  "   //现场口岸
                        + "[CruisePlanId] varchar(20) REFERENCES CruisePlan([Id]),  "     //航程ID
                        + "[Nation] varchar(20),   "                                      //国籍代码
                        + "[BirthDate] Date(32),  "                                       //出生日期
                        + "[Address] varchar(150),  "                                     //地址
                        + "[IssuesOrganization] varchar(100),  "                          //护照签发机关
                        + "[ValidityFrom] date(32),  "                                    //护照签发日期
                        + "[ValidityTo] date(32),  "                                      //护照有效期
                        + "[Samid] varchar(64),  "                                        //唯一编号
                        + "[SendFlag] int DEFAULT 0);"                                    //发送标志
                        ;
                    // Without IF NOT EXISTS, calling CreateDB on a file that already holds
                    // Passenger throws here before any later table is touched.
                    cmd.ExecuteNonQuery();
                    //国家类
                    cmd.CommandText = "CREATE TABLE [Country]("
                        + "[Id] varchar(10) PRIMARY KEY NOT NULL UNIQUE,  "                //国家二位代码
                        + "[Name] varchar(20),  "                                          //名称
                        + "[EName] varchar(20),  "                                         //国家英文名称
                        + "[ShortName] varchar(20));";                                     //国家简称
                    cmd.ExecuteNonQuery();
                    //航程类
                    cmd.CommandText = "CREATE TABLE [CruisePlan]("
                        + "[Id] varchar(20),  "                                          //航次编号
                        + "[DeptId] varchar(10) NOT NULL, "                              //出发港
                        + "[ArriveId] varchar(10) NOT NULL,"                             //目的港
                        + "[CruiseId] varchar(20) NOT NULL, "                            //船舶ID
                        + "[RouteId] varchar(128),  "                                       //航线ID
                        + "[DepartureDate]   DateTime NOT NULL, "                         //出发日期
                        + "[ActiveStatus] varchar(20) NOT NULL, "                       //航程状态
                        + "[TravelDay] int,  "                                       //航程天数
                        + "[ArriveDate]   DateTime NOT NULL,  "                          //达到日期
                        + "[CruiseName] varchar(50),  "                                    //船舶名称
                        + "[CruiseEName] varchar(50),  "                                   //船舶英文名称
                        + "[DeptName] varchar(10),  "                                        //出发港名称
                        + "[ArrivedName] varchar(10), "                                       //目的港名称
                        + "[RouteName] varchar(10),   "                                    //航线名称
                        + "[SendFlag]   int DEFAULT 0, "                                  //发送标志
                        + "[ThroughPortId] varchar(10),   "                                //到达口岸id
                        + "PRIMARY KEY([Id], [ThroughPortId]));";                          //（复合主键）
                    // CruisePlan's key is the pair Id and ThroughPortId, so the same Id can appear
                    // once for each distinct ThroughPortId value.
                    cmd.ExecuteNonQuery();
                    //口岸类
                    cmd.CommandText = "CREATE TABLE [Port](" 
                        +"[Id] varchar(10),  "                                          //口岸编号
                        + "[Name] varchar(10),  "                                        //名称
                        + "[Capacity] varchar(50),  "                                    //容量
                        + "[Address] varchar(255));";                                    //地理位置
                    cmd.ExecuteNonQuery();
                    //航程口岸类
                    cmd.CommandText = "CREATE TABLE [ThroughPort](" 
                        + "[Id] varchar(10) PRIMARY KEY, "                                //口岸ID
                        + "[Name] varchar(20) NOT NULL, "                                 //名称
                        + "[Index] int NOT NULL,  "                                       //口岸序号
                        + "[Category] varchar(10) NOT NULL, "                             //口岸类型
                        + "[CruisePlanId] varchar(20) NOT NULL, "                          //航次ID
                        + "[PortId] varchar(10) NOT NULL, "                               //口岸ID
                        + "[Status] varchar(20) NOT NULL, "                             //口岸状态
                        + "[PortName] varchar(10));";                                     //口岸名称
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// SQL增、删、改语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="parameters">SQL参数</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string sql, SQLiteParameter[] parameters)
        {
            // Receives the affected-row count reported by the command; for example, an UPDATE
            // matching three rows returns 3, while a statement such as CREATE TABLE leaves it at
            // 0.
            int result = 0;
            using (SQLiteConnection cnn = new SQLiteConnection(this.connectionString))
            {
                cnn.Open();
                // The statement runs inside a transaction, so its changes are written only at
                // Commit; if ExecuteNonQuery throws, Commit is skipped and disposing the
                // transaction rolls the work back.
                using (System.Data.Common.DbTransaction deta = cnn.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                    {
                        cmd.CommandText = sql;
                        // A null array means the SQL has no placeholders; otherwise the parameters
                        // are added as given, so their names must match those used in the SQL.
                        if (parameters != null)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }
                        result = cmd.ExecuteNonQuery();
                    }
                    deta.Commit();
                }
            }
            return result;
        }

        /// <summary>
        /// 读取记录
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="parameters">SQL参数</param>
        /// <returns>表示结果的集合</returns>
        public SQLiteDataReader ExecuteReader(string sql, SQLiteParameter[] parameters)
        {
            // The connection is not wrapped in using because the reader must keep it open after
            // this method returns.
            SQLiteConnection cnn = new SQLiteConnection(this.connectionString);
            SQLiteCommand cmd = new SQLiteCommand(sql, cnn);
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }
            try
            {
                cnn.Open();
                // CloseConnection ties the connection's life to the reader: the caller must close or
                // dispose the returned reader, which then closes the connection.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // no reader was returned, so nothing else will release them
                cmd.Dispose();
                cnn.Dispose();
                throw;
            }
        }

        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="parameters">SQL参数</param>
        /// <returns>格式为Table的结果集</returns>
        public DataTable ExecuteDataTable(string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection cnn = new SQLiteConnection(this.connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, cnn))
                {
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(parameters);
                    }
                    // The adapter's Fill opens the closed connection itself and closes it again
                    // when done, so no explicit Open is needed.
                    SQLiteDataAdapter result = new SQLiteDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    // A query that matches nothing still yields a table with its columns and zero
                    // rows.
                    result.Fill(dt);
                    return dt;
                }
            }
        }
        /// <summary>
        /// 返回查询结果的第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="parameters">SQL参数</param>
        /// <returns>第一行第一列的值，无结果时为null</returns>
        public object ExecuteScalar(string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection cnn = new SQLiteConnection(this.connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, cnn))
                {
                    if (parameters != null)
                    {
                        cmd.Parameters.AddRange(parameters);
                    }
                    // Fill opens and closes the connection here as well, and the whole result set
                    // is loaded into the table before the using blocks release the command and
                    // connection.
                    SQLiteDataAdapter result = new SQLiteDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    result.Fill(dt);
                    return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;
                }
            }
        }

        /// <summary>
        /// 获取所有表名
        /// </summary>
        /// <returns>数据库中所有表的名称</returns>
        public DataTable GetSchema()
        {
            using (SQLiteConnection cnn = new SQLiteConnection(this.connectionString))
            {
                cnn.Open();
                // The TABLES schema collection returns one row per table in the database, with the
                // name in its TABLE_NAME column; the table is filled before the connection closes,
                // so it stays usable after return.
                DataTable result = cnn.GetSchema("TABLES");
                cnn.Close();
                return result;
            }
        }
    }
}
