/*
 * Holds message-queue connection settings: a host address, a port, a user name and password, and a
 * virtual host.
 */
namespace Entity
{
    public class QueueArgs
    {
        public string queueIp { get; set; }
        public int queuePort { get; set; }
        public string queueUserName { get; set; }
        public string queuePassword { get; set; }
        public string vhost { get; set; }
    }
}
