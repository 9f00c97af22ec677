/*
 * Checks the program's local SQLite store and its error log. The first test follows Fm_Login's
 * private CopyDbFile through a first start, the upgrade of an older store and a re-copy of the
 * template. The second writes through the Log wrapper and reads NLog's file back, and the third
 * runs each SqLiteHelper call on a fresh unencrypted file. The first test ends with a freshly
 * copied store holding port 035, so later tests still find the state Store.Prepare sets up.
 */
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
            // Port 035 as the first row shows that Prepare's InsertPort reached the copied file.
            Assert.Equal("035", ports.Rows[0]["Id"]);
            // Opened without a password, the file fails on its first read, which shows the
            // template is encrypted.
            Assert.Throws<SQLiteException>(() => new SqLiteHelper(Store.DbFile).GetSchema());

            // an older store without ageType and remark: the next start adds them, once
            var old = Store.Root + "/old.db";
            // The password is appended to the connection string, as it is where the upgraded store
            // is opened below.
            SqLiteHelper.CreateDB(old + ";password=<db-password>");
            File.Copy(old, Store.DbFile, true);
            Assert.True((bool)Priv.Call(new Fm_Login(), "CopyDbFile"));
            var upgraded = new SqLiteHelper(Store.DbFile + ";password=<db-password>");
            // The select succeeds only if both columns exist; the table itself is empty.
            Assert.Equal(0, upgraded.ExecuteDataTable("select ageType, remark from Passenger", null).Rows.Count);
            // A second table check after the upgrade must not throw, since the columns are already
            // present.
            new CommonBll().CkTableInfo();

            // With the file gone, the next CopyDbFile copies the template again, and the port is
            // stored again as sign-in does.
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
            // The line carries the level, the calling class's full name and the message.
            Assert.Contains(File.ReadAllLines(file), line => line.Contains("ERROR MsgAuthentication.Tests.StoreTests 测试错误 " + mark));
        }

        [Fact]
        public void SqLiteHelperCreatesTheTablesAndRunsStatements()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".s3db");
            SqLiteHelper.CreateDB(file);
            var helper = new SqLiteHelper(file);
            // A store created by CreateDB reports five schema rows.
            Assert.Equal(5, helper.GetSchema().Rows.Count);
            Assert.Equal(1, helper.ExecuteNonQuery("insert into Port(Id, Name) values(@Id, @Name)", new[] { new SQLiteParameter("@Id", "035"), new SQLiteParameter("@Name", "吴淞口") }));
            using (var reader = helper.ExecuteReader("select Name from Port where Id=@Id", new[] { new SQLiteParameter("@Id", "035") }))
            {
                Assert.True(reader.Read());
                Assert.Equal("吴淞口", reader.GetString(0));
            }
            Assert.Equal(1, helper.ExecuteDataTable("select * from Port", null).Rows.Count);
            // SQLite returns count(*) as a 64-bit integer, so the expected value is 0L, not 0.
            Assert.Equal(0L, helper.ExecuteScalar("select count(*) from Country", null));
            // a passenger of a voyage, into the tables whose REFERENCES clauses SQLite leaves unenforced
            Func<string, object, SQLiteParameter> p = (name, value) => new SQLiteParameter(name, value);
            Assert.Equal(1, helper.ExecuteNonQuery("insert into Country(Id, Name) values(@Id, @Name)", new[] { p("@Id", "CN"), p("@Name", "中国") }));
            Assert.Equal(1, helper.ExecuteNonQuery("insert into CruisePlan(Id, DeptId, ArriveId, CruiseId, DepartureDate, ActiveStatus, ArriveDate, ThroughPortId) values(@Id, @Dept, @Arrive, @Cruise, @From, @Status, @To, @Port)",
                new[] { p("@Id", "CP1"), p("@Dept", "035"), p("@Arrive", "036"), p("@Cruise", "C1"), p("@From", "2026-12-17"), p("@Status", "underway"), p("@To", "2026-12-21"), p("@Port", "035") }));
            Assert.Equal(1, helper.ExecuteNonQuery("insert into Passenger(Id, Name, Sex, CertType, CertNumber, CountryId, Status, PassengerType, CruisePlanId) values(@Id, @Name, @Sex, @CertType, @CertNumber, @Country, @Status, @Type, @Plan)",
                new[] { p("@Id", "P1"), p("@Name", "张三"), p("@Sex", 1), p("@CertType", 111), p("@CertNumber", "310101199001011234"), p("@Country", "CN"), p("@Status", "noboarding"), p("@Type", "1"), p("@Plan", "CP1") }));
            var passenger = helper.ExecuteDataTable("select p.Name, c.DeptId from Passenger p join CruisePlan c on c.Id = p.CruisePlanId", null);
            Assert.Equal(new object[] { "张三", "035" }, passenger.Rows[0].ItemArray);
            // CreateDB on a file that already exists throws instead of overwriting it.
            Assert.ThrowsAny<SQLiteException>(() => SqLiteHelper.CreateDB(file));
            File.Delete(file);
        }
    }
}
