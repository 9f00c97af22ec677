/*
 * Tests CommonBll directly, with no window, on the rules the inspection window relies on.
 * Passenger search is paged, filtered and limited to current voyages. Each release or cancel
 * leaves a given status and sendFlag for connected (2), offline (1) and failed (0) sends. The
 * voyage list has name and date filters and an end-of-inspection mark. Search wraps GetSearchInfo
 * for Store.Port, and Args builds the release record that OptSendMsg and OptCancelSendMsg take.
 */
using Entity;
using Repository;
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace MsgAuthentication.Tests
{
    /// <summary>
    /// The store rules that search, release, cancel and the voyage list rest on, through CommonBll as
    /// FM_MsgChecked calls it.
    /// </summary>
    public class PassengerTests
    {
        readonly CommonBll bll = new CommonBll();

        DataTable Search(PsgCdt condition, ref int totals, int pageIndex = 1, int rows = 10)
        {
            bool hasRows = false;
            // hasRows is required by the signature but not checked here; totals comes back as the
            // full match count, not the page size.
            return bll.GetSearchInfo(condition, ref hasRows, ref totals, Store.Port, "", pageIndex, rows);
        }

        [Fact]
        public void SearchFiltersPagesAndKeepsToTodaysVoyages()
        {
            var voyage = Store.Voyage("CP-SRCH");
            // Twelve current passengers, the first three with passports. One passenger on a voyage
            // leaving tomorrow and one on a voyage that arrived yesterday are added to test the
            // date limit.
            Store.Create(Enumerable.Range(1, 12).Select(i => Store.Passenger("P-SRCH-" + i, "旅客" + i, "SRCH" + i.ToString("D4"), voyage, certType: i <= 3 ? 414 : 111)).ToArray());
            var later = Store.Voyage("CP-SRCH-LATER");
            later.DepartureDate = DateTime.Today.AddDays(1);
            var over = Store.Voyage("CP-SRCH-OVER");
            over.ArriveDate = DateTime.Today.AddDays(-1);
            Store.Create(Store.Passenger("P-SRCH-LATER", "明天", "SRCH9001", later), Store.Passenger("P-SRCH-OVER", "昨天", "SRCH9002", over));

            int totals = 0;
            var page2 = Search(new PsgCdt { CertNumber = "SRCH" }, ref totals, 2);
            // Only the twelve current passengers count. Page 2 at 10 rows holds numbers 11 and 12,
            // and rows -1 returns all twelve on one page.
            Assert.Equal(12, totals);
            Assert.Equal(new[] { "11", "12" }, page2.Rows.Cast<DataRow>().Select(r => r["序号"].ToString()));
            Assert.Equal(12, Search(new PsgCdt { CertNumber = "SRCH" }, ref totals, 1, -1).Rows.Count);

            Search(new PsgCdt { CertNumber = "SRCH", CardType = 414 }, ref totals);
            Assert.Equal(3, totals);
            var byName = Search(new PsgCdt { PsgName = "旅客12" }, ref totals);
            // The card type column carries the display name of type 414, not the number.
            Assert.Equal("普通护照", Search(new PsgCdt { PsgName = "旅客1", CardType = 414 }, ref totals).Rows[0]["证件类别"]);
            Assert.Equal("SRCH0012", byName.Rows.Cast<DataRow>().Single()["证件号"]);
            // SRCH900 matches only the two out-of-range passengers, so totals is 0 and the table
            // holds one column whose name is the not-found message.
            var none = Search(new PsgCdt { CertNumber = "SRCH900" }, ref totals);
            Assert.Equal(0, totals);
            Assert.Equal("未找到符合条件的数据！", none.Columns[0].ColumnName);
        }

        PassengerArgs Args(string id, string voyageId, int sendFlag, string certType = "普通护照")
        {
            // Builds a release with ageType 2 and fixed photo paths; sendFlag is the send outcome
            // under test.
            return new PassengerArgs { psId = id, cruisePlanId = voyageId, throughPortId = Store.Port, certType = certType, sendFlag = sendFlag, checkinId = "admin", checkinTime = DateTime.Now, sceenUrl = "/tmp/scene.jpeg", cardUrl = "/tmp/card.bmp", ageType = 2 };
        }

        [Fact]
        public void SendFlagsOfAReleaseAndACancel()
        {
            var voyage = Store.Voyage("CP-FLAG");
            Store.Create(Store.Passenger("P-FLAG-1", "卫一", "FLAG0001", voyage), Store.Passenger("P-FLAG-2", "蒋二", "FLAG0002", voyage, certType: 111));
            var card = new CardInfo { nation = "汉", birthDate = new DateTime(1990, 1, 1), address = "上海市", issuesOrganization = "上海市公安局", validityFrom = "2020-01-01", validityTo = "2040-01-01", samid = "SAM1" };

            // connected (2): boarded, and the row read back into an update message with its photos
            var message = bll.OptSendMsg(Args("P-FLAG-1", "CP-FLAG", 2), card, new byte[] { 1, 2, 3 }, new byte[] { 4 });
            // The photo bytes travel as base64 in the message body, and a passport release leaves
            // nation empty.
            Assert.Equal("update", message.eventType);
            var sent = message.body.Single();
            Assert.Equal("board", sent.status);
            Assert.Equal(2, sent.ageType);
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), sent.sceneImgUrl);
            Assert.Null(sent.nation);

            // an ID card writes the card's fields and its image
            message = bll.OptSendMsg(Args("P-FLAG-2", "CP-FLAG", 2, "身份证"), card, new byte[] { 1 }, new byte[] { 4 });
            // For an ID card, the card's fields and the card image bytes go into the row.
            Assert.Equal("汉", message.body[0].nation);
            Assert.Equal(Convert.ToBase64String(new byte[] { 4 }), message.body[0].certImgUrl);

            // a failed send (0) takes back only a released row
            bll.OptSendMsg(Args("P-FLAG-1", "CP-FLAG", 0), card, null, null);
            Assert.Equal("noboarding", Store.Read("P-FLAG-1").status);
            Assert.Equal(0, Store.Read("P-FLAG-1").sendFlag);
            // A second failed send on a row already taken back leaves sendFlag at 0.
            bll.OptSendMsg(Args("P-FLAG-1", "CP-FLAG", 0), card, null, null);
            Assert.Equal(0, Store.Read("P-FLAG-1").sendFlag);

            // offline (1): boarded and kept for re-sending, no message
            Assert.Null(bll.OptSendMsg(Args("P-FLAG-1", "CP-FLAG", 1), card, null, null).body);
            Assert.Equal(1, Store.Read("P-FLAG-1").sendFlag);

            // cancel: 2 sends the noboarding row, 1 keeps it, 0 restores boarding
            Assert.Equal("noboarding", bll.OptCancelSendMsg(Args("P-FLAG-2", "CP-FLAG", 2), card).body.Single().status);
            Assert.Null(bll.OptCancelSendMsg(Args("P-FLAG-1", "CP-FLAG", 1), card).body);
            Assert.Equal("noboarding", Store.Read("P-FLAG-1").status);
            bll.OptCancelSendMsg(Args("P-FLAG-1", "CP-FLAG", 0), card);
            Assert.Equal("board", Store.Read("P-FLAG-1").status);
        }

        [Fact]
        public void VoyagesAreFilteredByNameAndDateAndEndedForThisPort()
        {
            var voyage = Store.Voyage("CP-VOY", "蓝海号");
            Store.Create(Store.Passenger("P-VOY", "沈三", "VOY00001", voyage));
            // listed tells whether CP-VOY appears in the GetCruiseInfo result for a name part and
            // an optional date range.
            Func<string, DateTime?, DateTime?, bool> listed = (name, from, to) => Store.Lists(bll.GetCruiseInfo(name, from, to, Store.Port), "CP-VOY");
            Assert.True(listed("蓝海", null, null));
            Assert.False(listed("红海", null, null));
            // A range from yesterday to today includes the voyage; a range starting today, or one
            // ending two days back, does not.
            Assert.True(listed(null, DateTime.Today.AddDays(-1), DateTime.Today));
            Assert.False(listed(null, DateTime.Today, null));
            Assert.False(listed(null, null, DateTime.Today.AddDays(-2)));

            // Marking the voyage outaway for this port makes CkCPIsPass true and shows it as
            // departed under the name filter, but the port-only overload no longer lists it.
            bll.UpdateCruisePlanStatus("CP-VOY", Store.Port, "outaway", 1, "admin", DateTime.Now);
            Assert.True(bll.CkCPIsPass("CP-VOY", Store.Port));
            Assert.Equal("已发航", bll.GetCruiseInfo("蓝海", null, null, Store.Port).Select("CruiseId='CP-VOY'")[0]["状态"]);
            Assert.False(Store.Lists(bll.GetCruiseInfo(Store.Port), "CP-VOY"));
            // With the change time set a day back, the name filter drops the voyage too.
            bll.UpdateCruisePlanStatus("CP-VOY", Store.Port, "outaway", 1, "admin", DateTime.Now.AddDays(-1));
            Assert.False(listed("蓝海", null, null));
            // Setting underway clears the passed mark.
            bll.UpdateCruisePlanStatus("CP-VOY", Store.Port, "underway", 1);
            Assert.False(bll.CkCPIsPass("CP-VOY", Store.Port));
        }
    }
}
