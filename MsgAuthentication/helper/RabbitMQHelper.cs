/*
 * Connects the program to RabbitMQ in both directions, using connection settings from the
 * application config. The listener callback only buffers incoming messages into a static
 * concurrent queue. A separate endless task drains that buffer one message at a time, parses the
 * JSON in either of two shapes and hands it to CommonBll. StartRabbitMQ and HandleReceviedInfo are
 * independent, so both must be called for received data to reach the database. Outgoing messages
 * are converted to the nested wire shape, serialized and pushed through a connection opened and
 * closed on every send.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Configuration;
using Newtonsoft.Json;
using Entity;
using RabbitMQ.Client.Events;
using Repository;
using NLoger = EventLog.NLoger;
using System.Collections.Concurrent;

namespace MsgAuthentication.helper
{
    public class RabbitMQHelper
    {
        public static int ReDoFlag = 0;
        /// <summary>
        /// Hand-off between the listener callback, which enqueues, and the task started by
        /// HandleReceviedInfo, which dequeues. ConcurrentQueue lets both threads use it at once
        /// without a lock. It has no size bound, so deliveries pile up in memory while no consumer
        /// runs.
        /// </summary>
        private static ConcurrentQueue<BasicDeliverEventArgs> concurrentQueue = new ConcurrentQueue<BasicDeliverEventArgs>();

        #region 获取队列和启动队列
        /// <summary>
        /// 获取队列参数
        /// </summary>
        /// <returns></returns>
        public static QueueArgs GetQueueArg()
        {
            QueueArgs queueArg = new QueueArgs();

            queueArg.queueIp = ConfigurationManager.AppSettings["queueIp"];
            // int.Parse throws if queuePort is missing or not a number, and the exception reaches
            // the caller, StartRabbitMQ or ConnectSendMQ.
            queueArg.queuePort = int.Parse(ConfigurationManager.AppSettings["queuePort"]);
            // User name and password are kept encrypted in config and decrypted with
            // DgvHelper.DESDecrypt using literal key and IV arguments.
            queueArg.queueUserName = DgvHelper.DESDecrypt(ConfigurationManager.AppSettings["queueUserName"], "<DES_KEY>", "<DES_IV>");
            queueArg.queuePassword = DgvHelper.DESDecrypt(ConfigurationManager.AppSettings["queuePassword"], "<DES_KEY>", "<DES_IV>");
            queueArg.vhost = ConfigurationManager.AppSettings["vhost"];

            return queueArg;
        }

        /// <summary>
        /// 启动队列监听
        /// </summary>
        /// <param name="routeKey">队列名称</param>
        public static void StartRabbitMQ(string routeKey)
        {
            QueueArgs queueArg = GetQueueArg();

            // Each call opens its own connection. Calling this for several route keys gives each
            // its own listener, all feeding the same buffer.
            RabbitMQClient.RabbitmqConnection rabbitConnection = new RabbitMQClient.RabbitmqConnection(queueArg.queueIp, queueArg.queuePort, queueArg.queueUserName, queueArg.queuePassword, queueArg.vhost);

            RabbitMQClient.RabbitQueue pushQueue = rabbitConnection.OpenQueue(routeKey, true, false);

            // The callback stores the whole delivery and does nothing else. Decoding, database
            // work and error handling run later on the consumer task, not on the listener's
            // thread.
            pushQueue.Listener(true, Encoding.UTF8, (body, basicDeliver) =>
            {
                RabbitMQHelper.concurrentQueue.Enqueue(basicDeliver);
            });
        }

        /// <summary>
        /// 处理队列中收到的数据
        /// </summary>
        public static void HandleReceviedInfo()
        {
            // Starts one long-running consumer. Calling this more than once starts extra
            // consumers, and messages may then be handled concurrently and out of arrival order.
            Task.Factory.StartNew(() =>
            {
                // The loop never ends. When the buffer is empty, TryDequeue returns false and the
                // loop immediately tries again.
                while (true)
                {
                    BasicDeliverEventArgs args;

                    if (RabbitMQHelper.concurrentQueue.TryDequeue(out args))
                    {
                        // DoReceviedInfo catches and logs parsing and storage failures, so one bad
                        // message does not stop this loop.
                        RabbitMQHelper.DoReceviedInfo(args);
                    }
                }
            });
        }

        /// <summary>
        /// 处理队列中收到的数据
        /// </summary>
        /// <param name="b"></param>
        private static void DoReceviedInfo(BasicDeliverEventArgs b)
        {
            byte[] body = b.Body;
            // Decoded as UTF-8, the same encoding given to the listener. Empty text is logged and
            // the message dropped.
            string tempInfo = Encoding.UTF8.GetString(body);

            NLoger.Log nlog = new NLoger.Log();

            // Every failure path only writes a log entry; the message is not retried or returned
            // to the broker from here.
            try
            {
                if (string.IsNullOrEmpty(tempInfo))
                {
                    nlog.Error("格式错误，无法转换。丢弃该数据！错误数据：传入数据为空！");
                }
                else
                {
                    OptDataToDb(tempInfo, nlog);
                }
            }
            catch (JsonSerializationException jex)
            {
                nlog.Error("格式错误，无法转换。丢弃该数据！错误数据：【" + tempInfo + "】;错误类型：" + jex.GetType().FullName + ",message:" + jex.Message);
            }
            catch (JsonReaderException jRex)
            {
                nlog.Error("格式错误，无法转换。丢弃该数据！错误数据：【" + tempInfo + "】;错误类型：" + jRex.GetType().FullName + ",message:" + jRex.Message);
            }
            catch (Exception e)
            {
                nlog.Error("从服务器获取数据失败！丢弃该数据！错误原因：" + e.Message + ";错误类型：" + e.GetType().FullName + "；传递数据为：【" + tempInfo +"】,message:"+e.Message);
            }
        }

        /// <summary>
        /// 对接收到的数据进行处理
        /// </summary>
        /// <param name="tempInfo">接收到的数据</param>
        /// <param name="nlog">日志对象</param>
        private static void OptDataToDb(string tempInfo, NLoger.Log nlog)
        {
            CommonBll commonBll = new CommonBll();

            BaseMessage baseMessageModel = new BaseMessage();

            try
            {
                try
                {
                    // Tries the flat shape first, where certType and passengerType are plain
                    // values. Any exception from this parse switches to the nested shape below.
                    baseMessageModel = JsonConvert.DeserializeObject<BaseMessage>(tempInfo);
                }
                catch(Exception)
                {
                    //公共信息转换
                    BaseMessage_O baseMessage_O = JsonConvert.DeserializeObject<BaseMessage_O>(tempInfo);

                    baseMessageModel.cruiseId = baseMessage_O.cruiseId;
                    baseMessageModel.cruiseplanOperator = baseMessage_O.cruiseplanOperator;
                    baseMessageModel.cruisePlans = baseMessage_O.cruisePlans;
                    baseMessageModel.cruiseStatus = baseMessage_O.cruiseStatus;
                    baseMessageModel.currentPort = baseMessage_O.currentPort;
                    baseMessageModel.eventType = baseMessage_O.eventType;
                    baseMessageModel.msgId = baseMessage_O.msgId;
                    baseMessageModel.timestamp = baseMessage_O.timestamp;
                    baseMessageModel.type = baseMessage_O.type;

                    List<Passenger> bodyP = new List<Passenger>();
                    // Each nested passenger is flattened: certType becomes its certTypeId and
                    // passengerType its passengerCode. A null body, or a passenger with a null
                    // certType or passengerType, throws here. That exception, like a failure of
                    // this second parse, ends in the outer catch as a processing failure.
                    foreach (Passenger_O p in baseMessage_O.body)
                    {
                        Passenger pass = new Passenger();

                        pass.address = p.address;
                        pass.birthDate = p.birthDate;
                        pass.certImgUrl = p.certImgUrl;
                        pass.certNumber = p.certNumber;
                        pass.certType = p.certType.certTypeId;
                        pass.checkinId = p.checkinId;
                        pass.checkinTime = p.checkinTime;
                        pass.country = p.country;
                        pass.countryId = p.countryId;
                        pass.cruisePlan = p.cruisePlan;
                        pass.cruisePlanId = p.cruisePlanId;
                        pass.id = p.id;
                        pass.issuesOrganization = p.issuesOrganization;
                        pass.name = p.name;
                        pass.nation = p.nation;
                        pass.passengerType = p.passengerType.passengerCode;
                        pass.samid = p.samid;
                        pass.sex = p.sex;
                        pass.status = p.status;
                        pass.team = p.team;
                        pass.throughPort = p.throughPort;
                        pass.throughPortId = p.throughPortId;
                        pass.validityFrom = p.validityFrom;
                        pass.validityTo = p.validityTo;
                        pass.ageType = p.ageType;
                        pass.remark = p.remark;

                        bodyP.Add(pass);
                    }

                    baseMessageModel.body = bodyP;
                }

                //查数据，如果没有的话直接插入
                commonBll.OptReceivedData(baseMessageModel);

                // Logged only after OptReceivedData returns without throwing; the entry holds the
                // full serialized message.
                nlog.Debug("成功获取数据" + JsonConvert.SerializeObject(baseMessageModel));
            }
            catch (Exception ex)
            {
                // Exceptions from either JSON parse, the mapping or the database call end here, so
                // the caller sees none of them.
                nlog.Error("处理接收数据失败！错误原因：" + ex.Message + ";错误类型:" + ex.GetType().FullName + ";接收数据：" + tempInfo);
            }
        }
        #endregion

        #region 发送数据到队列
        /// <summary>
        /// 发送数据到队列
        /// </summary>
        /// <param name="baseMessage">BaseMessage对象</param>
        public static void SendInfoToQueue(BaseMessage baseMessage, string msgSrc = "")
        {
            EventLog.NLoger.Log nlog;
            // ConnectSendMQ fills both variables. If connecting fails, the exception goes to the
            // caller and nothing is logged.
            RabbitMQClient.RabbitQueue pushQueue;

            //连接队列
            ConnectSendMQ(out nlog, out pushQueue);

            //进行公共数据转换
            BaseMessage_O baseM = new BaseMessage_O();
            baseM.cruiseId = baseMessage.cruiseId;
            baseM.cruiseplanOperator = baseMessage.cruiseplanOperator;
            baseM.cruisePlans = baseMessage.cruisePlans;
            baseM.cruiseStatus = baseMessage.cruiseStatus;
            baseM.currentPort = baseMessage.currentPort;
            baseM.eventType = baseMessage.eventType;
            baseM.msgId = baseMessage.msgId;
            // The outgoing timestamp is the local send time, not the timestamp of the BaseMessage
            // passed in.
            baseM.timestamp = DateTime.Now;
            baseM.type = baseMessage.type;
            List<Passenger_O> bodyPo = new List<Passenger_O>();
            // A null body is sent as an empty list rather than null.
            if (baseMessage.body != null)
            {
                //需要转换的数据
                foreach (Entity.Passenger p in baseMessage.body)
                {
                    Entity.Passenger_O po = new Entity.Passenger_O();
                    po.address = p.address;
                    po.birthDate = p.birthDate;
                    po.certImgUrl = p.certImgUrl;
                    po.certNumber = p.certNumber;
                    // certType and passengerType are wrapped in objects to build the nested wire
                    // shape, the reverse of the flattening done when receiving.
                    po.certType = new CertType_O { certTypeId = p.certType };
                    po.checkinId = p.checkinId;
                    po.checkinTime = p.checkinTime;
                    po.country = p.country;
                    po.countryId = p.countryId;
                    po.cruisePlan = p.cruisePlan;
                    po.cruisePlanId = p.cruisePlanId;
                    po.id = p.id;
                    po.issuesOrganization = p.issuesOrganization;
                    po.name = p.name;
                    po.nation = p.nation;
                    po.passengerType = new PassengerType_O
                    {
                        passengerCode = p.passengerType
                    };
                    po.samid = p.samid;
                    po.sex = p.sex;
                    po.status = p.status;
                    po.team = p.team;
                    po.throughPort = p.throughPort;
                    po.throughPortId = p.throughPortId;
                    po.validityFrom = p.validityFrom;
                    po.validityTo = p.validityTo;
                    po.sceneImgUrl = p.sceneImgUrl;
                    po.sendFlag = null;
                    po.certImgUrl = p.certImgUrl;
                    po.ageType = p.ageType;
                    po.remark = p.remark;

                    bodyPo.Add(po);
                }
            }

            baseM.body = bodyPo;

            //序列化后的Json转换成Byte数组
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerialization.Serializer<BaseMessage_O>(baseM));

            try
            {
                pushQueue.Push(bytes, true);
            }
            finally
            {
                //每次发送都新建了连接，发送后关闭
                pushQueue.Close();
            }

            // Image URLs are cleared only after the bytes were built, so the pushed message keeps
            // them and only the debug log below omits them. For example, a passenger sent with a
            // certImgUrl goes out with that URL but is logged with an empty string.
            if (baseM.type == "passenger")
            {
                foreach (Passenger_O p in baseM.body)
                {
                    p.certImgUrl = "";
                    p.sceneImgUrl = "";
                }
            }

            // msgSrc only prefixes this log line and defaults to an empty string.
            nlog.Debug(msgSrc + "成功发送数据" + JsonSerialization.Serializer<BaseMessage_O>(baseM));
        }

        /// <summary>
        /// 连接rabbit队列
        /// </summary>
        /// <param name="nlog">日志对象</param>
        /// <param name="pushQueue">RabbitQueue队列</param>
        public static void ConnectSendMQ(out EventLog.NLoger.Log nlog, out RabbitMQClient.RabbitQueue pushQueue)
        {
            nlog = new EventLog.NLoger.Log();

            QueueArgs queueArg = GetQueueArg();

            RabbitMQClient.RabbitmqConnection rabbitConnection = new RabbitMQClient.RabbitmqConnection(queueArg.queueIp, queueArg.queuePort, queueArg.queueUserName, queueArg.queuePassword, queueArg.vhost);

            // The outgoing queue name comes from the queueSent setting. Each call opens a new
            // connection, which SendInfoToQueue closes through pushQueue after pushing.
            pushQueue = rabbitConnection.OpenQueue(ConfigurationManager.AppSettings["queueSent"], true, true);
        }
        #endregion
    }
}
