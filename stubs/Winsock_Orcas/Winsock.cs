// Replaces the Winsock Orcas component, which no registry serves: a TCP client over
// System.Net.Sockets with only the members that the communicator uses. Data goes out
// as raw bytes (the legacy mode the program sets), and what comes in is kept until the
// DataArrival handler takes it with Get(). Events are raised on the thread (the UI
// thread) that called Connect().
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Winsock_Orcas
{
    public enum WinsockStates
    {
        Closed,
        Connecting,
        Connected
    }

    public enum WinsockProtocol
    {
        Tcp
    }

    public class WinsockConnectedEventArgs : EventArgs
    {
        public WinsockConnectedEventArgs(string remoteIP, int remotePort)
        {
            RemoteIP = remoteIP;
            RemotePort = remotePort;
        }

        public string RemoteIP { get; private set; }
        public int RemotePort { get; private set; }
    }

    public class WinsockDataArrivalEventArgs : EventArgs
    {
        public WinsockDataArrivalEventArgs(int totalBytes)
        {
            TotalBytes = totalBytes;
        }

        public int TotalBytes { get; private set; }
    }

    public class WinsockErrorReceivedEventArgs : EventArgs
    {
        public WinsockErrorReceivedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public interface IWinsock
    {
        event ConnectedEventHandler Connected;
        event DataArrivalEventHandler DataArrival;
        event DisconnectedEventHandler Disconnected;
        event ErrorReceivedEventHandler ErrorReceived;

        delegate void ConnectedEventHandler(object sender, WinsockConnectedEventArgs e);
        delegate void DataArrivalEventHandler(object sender, WinsockDataArrivalEventArgs e);
        delegate void DisconnectedEventHandler(object sender, EventArgs e);
        delegate void ErrorReceivedEventHandler(object sender, WinsockErrorReceivedEventArgs e);
    }

    public class Winsock : IWinsock
    {
        private readonly StringBuilder received = new StringBuilder();
        private TcpClient client;
        private SynchronizationContext context;

        public event IWinsock.ConnectedEventHandler Connected;
        public event IWinsock.DataArrivalEventHandler DataArrival;
        public event IWinsock.DisconnectedEventHandler Disconnected;
        public event IWinsock.ErrorReceivedEventHandler ErrorReceived;

        public int BufferSize { get; set; } = 8192;
        public bool LegacySupport { get; set; }
        public int LocalPort { get; set; }
        public int MaxPendingConnections { get; set; }
        public WinsockProtocol Protocol { get; set; }
        public string RemoteHost { get; set; } = "localhost";
        public int RemotePort { get; set; }
        public WinsockStates State { get; private set; }

        public void Connect()
        {
            Close();
            context = SynchronizationContext.Current;
            client = new TcpClient();
            State = WinsockStates.Connecting;
            TcpClient connection = client;
            string host = RemoteHost;
            int port = RemotePort;
            new Thread(() => Receive(connection, host, port)) { IsBackground = true }.Start();
        }

        public void Close()
        {
            if (client != null)
                client.Close();
            client = null;
            State = WinsockStates.Closed;
            lock (received)
                received.Clear();
        }

        public void Send(string data)
        {
            byte[] bytes = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                bytes[i] = (byte)data[i];
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        // What has come and not yet been taken; Get() also takes it.
        public string Peek()
        {
            lock (received)
                return received.ToString();
        }

        public string Get()
        {
            lock (received)
            {
                string data = received.ToString();
                received.Clear();
                return data;
            }
        }

        private void Receive(TcpClient connection, string host, int port)
        {
            try
            {
                connection.Connect(host, port);
                Raise(connection, () =>
                {
                    State = WinsockStates.Connected;
                    if (Connected != null)
                        Connected(this, new WinsockConnectedEventArgs(host, port));
                });
                NetworkStream stream = connection.GetStream();
                byte[] buffer = new byte[BufferSize];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    int arrived = count;
                    lock (received)
                    {
                        for (int i = 0; i < arrived; i++)
                            received.Append((char)buffer[i]);
                    }
                    Raise(connection, () =>
                    {
                        if (DataArrival != null)
                            DataArrival(this, new WinsockDataArrivalEventArgs(arrived));
                    });
                }
                Raise(connection, () =>
                {
                    Close();
                    if (Disconnected != null)
                        Disconnected(this, EventArgs.Empty);
                });
            }
            catch (Exception ex)
            {
                Raise(connection, () =>
                {
                    Close();
                    if (ErrorReceived != null)
                        ErrorReceived(this, new WinsockErrorReceivedEventArgs(ex.Message));
                });
            }
        }

        // Runs the action on the caller's thread, unless the connection has been closed or replaced by then.
        private void Raise(TcpClient connection, Action action)
        {
            SendOrPostCallback call = state =>
            {
                if (connection == client)
                    action();
            };
            if (context != null)
                context.Post(call, null);
            else
                call(null);
        }
    }
}
