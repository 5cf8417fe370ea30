using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;

namespace PrisaRo.IO.Net
{
    public abstract class IPDevice : Device
    {
        protected const int BufferSize = 4096;

        /// <summary>
        /// These events are static, so every IPDevice instance shares them; a Set from one
        /// connection is visible to waiters on another.
        /// </summary>
        protected static ManualResetEvent connectDone = new ManualResetEvent(false);
        protected static ManualResetEvent sendDone = new ManualResetEvent(false);
        protected static ManualResetEvent receiveDone = new ManualResetEvent(false);


        /// <summary>
        /// Verbindungsaufbau des Sockets
        /// ACHTUNG!!! kann die Applikation längere Zeit blockieren
        /// </summary>
        public abstract void Connect();

        /// <summary>
        /// Geordnetes Herunterfahren der Verbindung
        /// ACHTUNG!!! kann längere Zeit blockieren
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// IP-Adresse des Gerätes (HMT86)
        /// </summary>
        public IPAddress DeviceIp { get; protected set; }

        /// <summary>
        /// IP-Adresse des lokalen Rechners
        /// </summary>
        public IPAddress LocalIP { get; protected set; }

        /// <summary>
        /// Brotcast-Adresse
        /// </summary>
        public IPAddress BrotCast { get; protected set; }

        /// <summary>
        /// SubnetMaske
        /// </summary>
        public IPAddress SubnetMask { get; protected set; }

        /// <summary>
        /// Scoket des Clients
        /// </summary>
        protected Socket Client { get; set; }

        protected NetworkInterfaceType NetworkType { get; }

        /// <summary>
        /// Throws ArgumentNullException for a null device address and NoLocalIPException when no
        /// interface of the given type matches.
        /// </summary>
        protected IPDevice(IPAddress deviceIP, NetworkInterfaceType type, bool hasdictionary = true, string domain = "", string subDomain = "")
            : base(hasdictionary, domain, subDomain)
        {
            this.DeviceIp = deviceIP ?? throw new ArgumentNullException("sensorIP");
            this.NetworkType = type;


            UnicastIPAddressInformation[] inetInfo = IpAddressExtension.GetLocalIPv4(NetworkType);

            if(inetInfo != null)
            {
                // The loop does not stop at the first match, so the last interface in the same
                // network wins and sets both LocalIP and SubnetMask.
                for (int i = 0; i < inetInfo.Length; i++)
                {
                    UnicastIPAddressInformation uniIe = inetInfo[i];

                    if (IpAddressExtension.CheckWetherInSameNetWork(DeviceIp, uniIe.Address, uniIe.IPv4Mask))
                    {
                        LocalIP = uniIe.Address;
                        this.SubnetMask = uniIe.IPv4Mask;

                    }
                }
            }

            // Checked before the broadcast step, because GetBroadcastAddress needs the SubnetMask
            // set only by a match.
            if (LocalIP == null)
                throw new NoLocalIPException($"Keine aktive oder passende lokale Schnittstelle zur Geräte-IP {DeviceIp.ToString()} gefunden", DeviceIp.ToString());


            BrotCast = IpAddressExtension.GetBroadcastAddress(DeviceIp, SubnetMask);
         }

        public virtual bool IsConnected()
        {
            if (Client != null)
            {
                try
                {
                    // Poll for read returns true when data is pending or the peer has closed;
                    // Available tells those two apart. A socket that never connected is not.
                    return (!Client.Poll(100, SelectMode.SelectRead) || Client.Available != 0) && Client.Connected;
                }
                catch
                {
                }
            }

            // Also reached when Poll or Available throws, for example on a disposed socket.
            return false;
        }

        #region private methods

        /// <summary>
        /// ConnectCallback ist eine Hilfsmethode BeginConnect()
        /// </summary>
        /// <param name="ar"></param>
        protected abstract void ConnectCallback(IAsyncResult ar);

        protected abstract void ReceiveCallback(IAsyncResult ar);

        /// <summary>
        /// When the socket is not connected the data is silently dropped and sendDone is never set.
        /// </summary>
        protected void Send(Byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (Client == null)
            {
                throw new ArgumentNullException("client");
            }
            if (Client.Connected)
            {

                // Begin sending the data to the remote device.
                Client.BeginSend(data, 0, data.Length, 0, SendCallback, Client);
            }
        }




        /// <summary>
        /// The socket comes from AsyncState, so it is the one the send was started on even if
        /// Client is replaced meanwhile.
        /// </summary>
        protected void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Complete sending the data to the remote device.
                Socket client = (Socket)ar.AsyncState;
                int bytesSent = client.EndSend(ar);

                // Signal that all bytes have been sent.
                sendDone.Set();
            }
            catch (Exception e)
            {
                // Send errors are only written to the console, so sendDone stays unset and a
                // waiter on it is not released.
                Console.WriteLine(e.ToString());
            }
        }
        #endregion

        #region general Destructor
        protected override void Dispose(bool disposing)
        {
            if (disposing && Client != null)
            {
                if (Client.Connected)
                    Client.Disconnect(false);
                Client.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Holds one receive's socket, buffer and accumulated text across asynchronous callbacks.
        /// </summary>
        protected class StateObject
        {
            // Client socket.
            public Socket WorkSocket;
            // Receive buffer.
            public byte[] buffer = new byte[IPDevice.BufferSize];
            // Received data string.
            public StringBuilder Sb = new StringBuilder();
        }
    }

}
