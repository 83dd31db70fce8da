// Stand-in for the public-IP page that AliYunDnsUpdate reads (http://2019.ip138.com/ic.asp): an HTTP
// server on 127.0.0.1 that answers any request, the proxy form included, with a gb2312 page that holds
// the connecting peer's address in square brackets. The program reaches it through http_proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IpPage
{
    public static class IpPageServer
    {
        /// <summary>
        /// Starts answering on 127.0.0.1:port in the background (0 takes a free port) and returns the port.
        /// </summary>
        public static int Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => { while (true) Answer(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static void Answer(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }//请求行与请求头
                var body = Encoding.GetEncoding("gb2312").GetBytes("<html><body>您的IP是：[" + ((IPEndPoint)client.Client.RemoteEndPoint).Address + "]</body></html>");
                var head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/html; charset=gb2312\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        public static void Main(string[] args)
        {
            Console.WriteLine("IP page on 127.0.0.1:" + Start(args.Length > 0 ? Convert.ToInt32(args[0]) : 8138));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
