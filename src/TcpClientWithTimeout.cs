/*
 * Opens a TcpClient to a stored host and port, waiting at most the stored number of milliseconds.
 * Connect blocks on ConnectAsync through Wait: a timeout throws TimeoutException, and a failed
 * connect surfaces as the AggregateException thrown by Wait. In both cases the client is closed
 * before the exception is rethrown, so a returned client has always connected.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.Net.Sockets;

    /// <summary>
    /// 带超时的TCP连接：超时或连接失败时抛出异常
    /// </summary>
    public class TcpClientWithTimeout
    {
        private string host;
        private int port;
        private int milliseconds;

        public TcpClientWithTimeout(string host, int port, int milliseconds)
        {
            this.host = host;
            this.port = port;
            this.milliseconds = milliseconds;
        }

        public TcpClient Connect()
        {
            TcpClient client = new TcpClient();
            try
            {
                if (!client.ConnectAsync(this.host, this.port).Wait(this.milliseconds))
                {
                    throw new TimeoutException(string.Format("连接 {0}:{1} 超时。", this.host, this.port));
                }
            }
            catch
            {
                client.Close();
                throw;
            }

            return client;
        }
    }
}
