/*
 * Drives the program's message receiving end to end. Each test serializes a message and pushes it
 * onto the local broker's queue for port 035, and one listener hands every delivery to
 * RabbitMQHelper's private DoReceviedInfo. The test then polls the store or the error log until
 * the effect shows. The listener and the push handle are static, so they open once and serve all
 * tests in the run, which never run in parallel. The last test reads back a pushed message and
 * walks the store side of the re-send loop.
 */
using Entity;
using MsgAuthentication.helper;
using Newtonsoft.Json;
using RabbitMQClient;
using Repository;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace MsgAuthentication.Tests
{
    /// <summary>
    /// Receiving and sending through the RabbitMQ wrapper against the local broker, with its guest user
    /// (the program's own queue credentials stay encrypted).
    /// </summary>
    public class QueueTests
    {
        /// <summary>
        /// One connection for the whole class; both the listening handle and the pushing handle
        /// below come from it.
        /// </summary>
        static readonly RabbitmqConnection connection = new RabbitmqConnection("127.0.0.1", 5672, "guest", "guest", "/");
        /// <summary>
        /// Stays null until the first Publish, so the check there opens the listener only once per
        /// run.
        /// </summary>
        static RabbitQueue portQueue;

        /// <summary>
        /// Listens on the port's queue as StartRabbitMQ does, each message going to RabbitMQHelper's handling.
        /// </summary>
        static void Publish(string json)
        {
            // A second listener on the same queue would also be handed the queue's messages, so it
            // is attached only on the first call.
            if (portQueue == null)
            {
                // Priv.Call reaches the private handler by reflection and passes it only the
                // delivery arguments, not the decoded body.
                connection.OpenQueue(Store.Port, true, false).Listener(true, Encoding.UTF8, (body, args) => Priv.Call(typeof(RabbitMQHelper), "DoReceviedInfo", args));
                portQueue = connection.OpenQueue(Store.Port, true, true);
            }
            portQueue.Push(Encoding.UTF8.GetBytes(json), true);
        }

        static void Send(string type, string eventType, List<Passenger> body = null, List<CruisePlan> cruisePlans = null)
        {
            // Each message gets a fresh msgId. Passengers go in body and voyages in cruisePlans,
            // and whichever is unused stays null.
            Publish(JsonConvert.SerializeObject(new BaseMessage { type = type, eventType = eventType, msgId = Guid.NewGuid(), body = body, cruisePlans = cruisePlans }));
        }

        static Passenger Received(string id, string name, CruisePlan voyage)
        {
            // The certificate number is the id with "X" appended, e.g. "P-MQ-1" gives "P-MQ-1X",
            // so numbers differ whenever ids do.
            var passenger = Store.Passenger(id, name, id + "X", voyage);
            passenger.throughPort = new ThroughPort { Status = "arrived", port = new Port { id = Store.Port } };
            return passenger;
        }

        static string LogText()
        {
            // Flushing first makes entries written so far by the handler visible in the file.
            NLog.LogManager.Flush();
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "errorlogfile.txt"));
        }

        [Fact]
        public void PassengerMessagesCreateUpdateAndDelete()
        {
            Store.Prepare();
            var voyage = Store.Voyage("CP-MQ");
            Send("passenger", "create", new List<Passenger> { Received("P-MQ-1", "赵六", voyage), Received("P-MQ-2", "钱七", voyage) });
            // Handling happens on the listener's side, so the test polls instead of reading right
            // after sending.
            Assert.True(Ui.Until(() => Store.Read("P-MQ-2") != null));
            // Store.Passenger gives a nested CN country, so "CN" here shows it was mapped to
            // countryId.
            Assert.Equal("CN", Store.Read("P-MQ-1").countryId);

            var renamed = Received("P-MQ-1", "赵六六", voyage);
            Send("passenger", "update", new List<Passenger> { renamed });
            Assert.True(Ui.Until(() => Store.Read("P-MQ-1").name == "赵六六"));

            Send("passenger", "delete", new List<Passenger> { renamed });
            Assert.True(Ui.Until(() => Store.Read("P-MQ-1") == null));
            Assert.NotNull(Store.Read("P-MQ-2"));
        }

        [Fact]
        public void PassengerInTheOtherMessageFormIsCreated()
        {
            Store.Prepare();
            var voyage = Store.Voyage("CP-MQ-O");
            var p = Received("P-MQ-O", "孙八", voyage);
            // BaseMessage_O carries certificate and passenger type as nested objects and sex and
            // age as numbers; the handler must accept this shape too.
            Publish(JsonConvert.SerializeObject(new BaseMessage_O
            {
                type = "passenger", eventType = "create", msgId = Guid.NewGuid(),
                body = new List<Passenger_O> { new Passenger_O { id = p.id, name = p.name, sex = 2, certType = new CertType_O { certTypeId = 414 }, certNumber = "G1234567",
                    status = "noboarding", passengerType = new PassengerType_O { passengerCode = "1" }, country = p.country, cruisePlan = voyage, throughPort = p.throughPort, ageType = 2 } }
            }));
            Assert.True(Ui.Until(() => Store.Read("P-MQ-O") != null));
            Assert.Equal(414, Store.Read("P-MQ-O").certType);
        }

        [Fact]
        public void CruisePlanMessagesUpdateAndDelete()
        {
            var voyage = Store.Voyage("CP-MQ-CP");
            Store.Create(Store.Passenger("P-MQ-CP", "周九", "MQCP0001", voyage));
            var update = Store.Voyage("CP-MQ-CP", "新海洋号");
            update.currentPort = Store.Port;
            update.ActiveStatus = "outaway";
            Send("cruisePlan", "update", cruisePlans: new List<CruisePlan> { update });
            // Turns true once the update carrying currentPort 035 and "outaway" has been stored.
            Assert.True(Ui.Until(() => new CommonBll().CkCPIsPass("CP-MQ-CP", Store.Port)));

            Send("cruisePlan", "delete", cruisePlans: new List<CruisePlan> { update });
            // After the delete GetCruiseInfo may return the no-data table, which Store.Lists
            // counts as not listing the voyage.
            Assert.True(Ui.Until(() => !Store.Lists(new CommonBll().GetCruiseInfo("", null, null, Store.Port), "CP-MQ-CP")));
        }

        [Fact]
        public void MessagesThatAreNotJsonOrOfAnUnknownEventAreLoggedAndDropped()
        {
            Store.Prepare();
            var mark = Guid.NewGuid().ToString("N");
            Publish("not json " + mark);
            var voyage = Store.Voyage("CP-MQ-BAD");
            Send("passenger", "rename", new List<Passenger> { Received("P-MQ-" + mark.Substring(0, 6), "吴十", voyage) });
            // Both bad messages are logged. The test waits for the unknown-event entry before
            // searching the file for the mark.
            Assert.True(Ui.Until(() => LogText().Contains("传入事件类型【rename】错误")));
            // Single fails if the mark is on no line or on more than one, so the non-JSON body is
            // logged exactly once with the failure text.
            Assert.Contains("处理接收数据失败！", LogText().Split('\n').Single(line => line.Contains(mark)));
            Assert.Null(Store.Read("P-MQ-" + mark.Substring(0, 6)));
        }

        [Fact]
        public void PushedMessageIsReadBackWholeAndUnsentRowsAreMarkedSent()
        {
            var sent = JsonSerialization.Serializer(new BaseMessage_O { type = "cruise", eventType = "update", msgId = Guid.NewGuid(), cruiseId = "CP-MQ-SEND", currentPort = Store.Port, cruiseStatus = "outaway" });
            var received = new BlockingCollection<string>();
            var reader = new RabbitmqConnection("127.0.0.1", 5672, "guest", "guest", "/");
            // A second connection and its own queue, so this message never reaches the port
            // listener.
            var queue = reader.OpenQueue("passengerCheckResult", true, true);
            queue.Listener(false, Encoding.UTF8, (body, args) => received.Add(body));
            queue.Push(Encoding.UTF8.GetBytes(sent), true);
            string got;
            // Earlier messages on the queue are skipped until the sent text arrives. Each wait
            // lasts at most 10 seconds, and on a time-out got is null and the assertion fails.
            while (received.TryTake(out got, 10000) && got != sent) { }
            Assert.Equal(sent, got);

            // the re-send loop's store side: SendFlag 1 rows are found, then marked sent (2)
            var voyage = Store.Voyage("CP-MQ-SEND");
            Store.Create(Store.Passenger("P-MQ-SEND", "郑一", "MQSEND01", voyage));
            var bll = new CommonBll();
            // sendFlag 1 stores the passenger as not yet sent, the state GetUnPassengers looks
            // for.
            bll.OptSendMsg(new PassengerArgs { psId = "P-MQ-SEND", throughPortId = Store.Port, cruisePlanId = "CP-MQ-SEND", certType = "普通护照", sendFlag = 1, checkinId = "admin", checkinTime = DateTime.Now }, new CardInfo(), null, null);
            bll.UpdateCruisePlanStatus("CP-MQ-SEND", Store.Port, "outaway", 1, "admin", DateTime.Now);
            List<Passenger> passengers;
            List<CruisePlan> plans;
            Assert.True(bll.GetUnPassengers(out passengers));
            Assert.True(bll.getUnCruisePlans(out plans));
            bll.UpdatePsgStatus(passengers);
            // Each plan gets flag 2 at its own through port, as after a successful send.
            plans.ForEach(plan => bll.UpdateCruisePlanStatus(plan.Id, plan.ThroughPortId, "outaway", 2));
            Assert.False(bll.GetUnPassengers(out passengers));
            Assert.False(bll.getUnCruisePlans(out plans));
            // Flag 2 shows UpdatePsgStatus changed the stored row, not only the list.
            Assert.Equal(2, Store.Read("P-MQ-SEND").sendFlag);
        }
    }
}
