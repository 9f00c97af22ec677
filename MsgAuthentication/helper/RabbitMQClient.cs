/*
 * Wraps a RabbitMQ.Client connection. RabbitmqConnection opens one connection, and each OpenQueue
 * call declares a queue on a new channel and returns a RabbitQueue holding that channel and the
 * shared connection. A RabbitQueue then either listens, calling back for every delivery, or pushes
 * messages and, when opened with confirm, waits for the broker's confirmation. All queues from one
 * RabbitmqConnection share its connection, so Close on any of them closes it for all.
 */
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using System;
using System.Text;

namespace RabbitMQClient
{
    /// <summary>
    /// RabbitMQ连接
    /// </summary>
    public class RabbitmqConnection
    {
        private readonly IConnection connection;

        /// <summary>
        /// 连接队列服务器，无法连接时抛出BrokerUnreachableException
        /// </summary>
        public RabbitmqConnection(string hostName, int port, string userName, string password, string virtualHost)
        {
            ConnectionFactory factory = new ConnectionFactory()
            {
                HostName = hostName,
                Port = port,
                UserName = userName,
                Password = password,
                VirtualHost = virtualHost
            };
            connection = factory.CreateConnection();
        }

        /// <summary>
        /// 打开队列（不存在则声明）
        /// </summary>
        /// <param name="queueName">队列名称</param>
        /// <param name="durable">队列是否持久化</param>
        /// <param name="confirm">是否等待服务器确认发送：发送队列为true，Push在服务器收妥消息后才返回；监听队列为false</param>
        public RabbitQueue OpenQueue(string queueName, bool durable, bool confirm)
        {
            IModel channel = connection.CreateModel();
            // The queue is declared non-exclusive and not auto-deleted. Redeclaring an existing
            // queue with a different durable flag makes the broker close the channel with an
            // error.
            channel.QueueDeclare(queueName, durable, false, false, null);
            if (confirm)
            {
                // Confirm mode is what WaitForConfirmsOrDie in Push relies on; on a channel
                // without it, that call throws.
                channel.ConfirmSelect();
            }
            return new RabbitQueue(connection, channel, queueName, confirm);
        }
    }

    /// <summary>
    /// RabbitMQ队列
    /// </summary>
    public class RabbitQueue
    {
        private readonly IConnection connection;
        private readonly IModel channel;
        private readonly string queueName;
        private readonly bool confirm;

        internal RabbitQueue(IConnection connection, IModel channel, string queueName, bool confirm)
        {
            this.connection = connection;
            this.channel = channel;
            this.queueName = queueName;
            this.confirm = confirm;
        }

        /// <summary>
        /// 监听队列
        /// </summary>
        /// <param name="autoAck">是否自动确认收到的消息</param>
        /// <param name="encoding">消息体的编码</param>
        /// <param name="received">收到消息时调用：解码后的消息体及原消息</param>
        public void Listener(bool autoAck, Encoding encoding, Action<string, BasicDeliverEventArgs> received)
        {
            EventingBasicConsumer consumer = new EventingBasicConsumer(channel);
            consumer.Received += (sender, args) =>
            {
                // The ack goes out only after received returns. If received throws, no ack is sent
                // and the message stays unacknowledged on the channel.
                received(encoding.GetString(args.Body), args);
                if (!autoAck)
                {
                    channel.BasicAck(args.DeliveryTag, false);
                }
            };
            channel.BasicConsume(queueName, autoAck, consumer);
        }

        /// <summary>
        /// 发送消息到队列
        /// </summary>
        /// <param name="body">消息体</param>
        /// <param name="persistent">消息是否持久化</param>
        public void Push(byte[] body, bool persistent)
        {
            IBasicProperties properties = channel.CreateBasicProperties();
            // DeliveryMode 2 marks the message persistent and 1 marks it transient; a persistent
            // message survives a broker restart only when the queue is durable as well.
            properties.DeliveryMode = (byte)(persistent ? 2 : 1);
            // The empty exchange name is the default exchange, which routes by queue name straight
            // to this queue.
            channel.BasicPublish(string.Empty, queueName, properties, body);
            if (confirm)
            {
                // Blocks until the broker confirms; a nack or a timeout closes the channel and
                // throws.
                channel.WaitForConfirmsOrDie();
            }
        }

        /// <summary>
        /// 关闭队列所在的连接（连同其上的通道）
        /// </summary>
        public void Close()
        {
            connection.Close();
        }
    }
}
