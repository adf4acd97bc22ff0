// Stand-in for the socket package the library uses (namespaces Sockets.Plugin and
// Sockets.Plugin.Abstractions), which no registry here serves. Only the members the library calls,
// on real sockets from System.Net.Sockets.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Sockets.Plugin.Abstractions;

namespace Sockets.Plugin.Abstractions
{
    public class UdpSocketMessageReceivedEventArgs : EventArgs
    {
        public UdpSocketMessageReceivedEventArgs(string remoteAddress, string remotePort, byte[] byteData)
        {
            RemoteAddress = remoteAddress;
            RemotePort = remotePort;
            ByteData = byteData;
        }

        public string RemoteAddress { get; }
        public string RemotePort { get; }
        public byte[] ByteData { get; }
    }
}

namespace Sockets.Plugin
{
    /// <summary>
    /// Listens on 0.0.0.0:port (address reuse, broadcast on) and raises MessageReceived for each
    /// datagram; sends from the same socket. It can be started again after it was stopped.
    /// </summary>
    public class UdpSocketReceiver
    {
        private UdpClient _client;

        public event EventHandler<UdpSocketMessageReceivedEventArgs> MessageReceived;

        public Task StartListeningAsync(int port)
        {
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.EnableBroadcast = true;
            socket.Bind(new IPEndPoint(IPAddress.Any, port));
            var client = new UdpClient { Client = socket };
            _client = client;
            Task.Run(() => ReceiveLoop(client));
            return Task.CompletedTask;
        }

        private async Task ReceiveLoop(UdpClient client)
        {
            while (true)
            {
                UdpReceiveResult result;
                try
                {
                    result = await client.ReceiveAsync();
                }
                catch (Exception)
                {
                    return;
                }
                MessageReceived?.Invoke(this, new UdpSocketMessageReceivedEventArgs(
                    result.RemoteEndPoint.Address.ToString(), result.RemoteEndPoint.Port.ToString(), result.Buffer));
            }
        }

        public async Task SendToAsync(byte[] data, string address, int port)
        {
            await _client.SendAsync(data, data.Length, new IPEndPoint(IPAddress.Parse(address), port));
        }

        public Task StopListeningAsync()
        {
            _client?.Close();
            _client = null;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// UDP has no handshake, so ConnectAsync only sets the remote, and SendAsync has sent before it
    /// returns: the bridge calls both without awaiting and its commands must leave in order.
    /// </summary>
    public class UdpSocketClient
    {
        private readonly UdpClient _client = new UdpClient();
        private IPEndPoint _remote;

        public Task ConnectAsync(string address, int port)
        {
            _remote = new IPEndPoint(IPAddress.Parse(address), port);
            return Task.CompletedTask;
        }

        public Task SendAsync(byte[] data)
        {
            _client.Send(data, data.Length, _remote);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// A TCP connection whose RemoteAddress throws while it is not connected.
    /// </summary>
    public class TcpSocketClient
    {
        private TcpClient _client;

        public async Task ConnectAsync(string address, int port)
        {
            _client?.Dispose();
            _client = new TcpClient();
            await _client.ConnectAsync(address, port);
        }

        public Stream ReadStream => _client.GetStream();
        public Stream WriteStream => _client.GetStream();

        public string RemoteAddress
        {
            get
            {
                if (_client == null || !_client.Connected)
                {
                    throw new InvalidOperationException("Not connected");
                }
                return ((IPEndPoint)_client.Client.RemoteEndPoint).Address.ToString();
            }
        }
    }
}
