using System.Net.Sockets;
using System.Text;

namespace Civilization.Lanuch.Utils
{
    /// <summary>
    /// Sends each log line as a UDP datagram "level|time|text" to the log service at Address
    /// ("host:port"); with no address set, nothing is sent.
    /// </summary>
    public static class LogSocket
    {
        private static UdpClient mClient;
        private static string mAddress;

        public static string Address
        {
            get { return mAddress; }
            set
            {
                mAddress = value;
                if (mClient != null)
                {
                    mClient.Close();
                    mClient = null;
                }
            }
        }

        public static void Send(int level, string time, string text)
        {
            if (string.IsNullOrEmpty(mAddress))
            {
                return;
            }
            try
            {
                int colon = mAddress.LastIndexOf(':');
                if (mClient == null)
                {
                    mClient = new UdpClient();
                    mClient.Connect(mAddress.Substring(0, colon), int.Parse(mAddress.Substring(colon + 1)));
                }
                byte[] data = Encoding.UTF8.GetBytes(level + "|" + time + "|" + text);
                mClient.Send(data, data.Length);
            }
            catch (System.Exception)
            {
                // The log service is optional; a failure to reach it must not break logging.
            }
        }
    }
}
