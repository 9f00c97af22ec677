using EventLog.NLoger;
using MsgAuthentication;
using Repository;
using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace MsgAuthentication.Tests
{
    public class StoreTests
    {
        [Fact]
        public void FirstStartCopiesTheEncryptedTemplateAndLaterStartsUpgradeIt()
        {
            Store.Prepare();
            Assert.True(File.Exists(Store.DbFile));
            bool hasRows = false;
            var ports = new CommonBll().GetPortEntities(ref hasRows);
            Assert.Equal("035", ports.Rows[0]["Id"]);
            Assert.Throws<SQLiteException>(() => new SqLiteHelper(Store.DbFile).GetSchema());

            // an older store without ageType and remark: the next start adds them, once
            var old = Store.Root + "/old.db";
            SqLiteHelper.CreateDB(old + ";password=<db-password>");
            File.Copy(old, Store.DbFile, true);
            Assert.True((bool)Priv.Call(new Fm_Login(), "CopyDbFile"));
            var upgraded = new SqLiteHelper(Store.DbFile + ";password=<db-password>");
            Assert.Equal(0, upgraded.ExecuteDataTable("select ageType, remark from Passenger", null).Rows.Count);
            new CommonBll().CkTableInfo();

            File.Delete(Store.DbFile);
            Assert.True((bool)Priv.Call(new Fm_Login(), "CopyDbFile"));
            new CommonBll().InsertPort(new Entity.Port { id = Store.Port, name = "吴淞口码头" });
        }

        [Fact]
        public void LogWritesIntoLogsBesideTheProgram()
        {
            var mark = Guid.NewGuid().ToString();
            new Log().Error("测试错误 " + mark);
            NLog.LogManager.Flush();
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "errorlogfile.txt");
            Assert.Contains(File.ReadAllLines(file), line => line.Contains("ERROR") && line.Contains(mark));
        }

        [Fact]
        public void SqLiteHelperCreatesTheTablesAndRunsStatements()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".s3db");
            SqLiteHelper.CreateDB(file);
            var helper = new SqLiteHelper(file);
            Assert.Equal(5, helper.GetSchema().Rows.Count);
            Assert.Equal(1, helper.ExecuteNonQuery("insert into Port(Id, Name) values(@Id, @Name)", new[] { new SQLiteParameter("@Id", "035"), new SQLiteParameter("@Name", "吴淞口") }));
            using (var reader = helper.ExecuteReader("select Name from Port where Id=@Id", new[] { new SQLiteParameter("@Id", "035") }))
            {
                Assert.True(reader.Read());
                Assert.Equal("吴淞口", reader.GetString(0));
            }
            Assert.Equal(1, helper.ExecuteDataTable("select * from Port", null).Rows.Count);
            Assert.Equal(0, ((System.Data.DataTable)helper.ExecuteScalar("select * from Country", null)).Rows.Count);
            Assert.ThrowsAny<SQLiteException>(() => SqLiteHelper.CreateDB(file));
            File.Delete(file);
        }
    }
}
