/*
 * Data-contract container for the raw bytes of one packet: payload, command and message type. The
 * properties hand out the stored arrays themselves, so changes through either reference are
 * shared. Command and MessageType can be overridden.
 */
using System.Runtime.Serialization;

namespace PrisaRo.IO
{
    /// <summary>
    /// Represents a packet or frame exchanged with a Device.
    /// </summary>
    [DataContract]
    public class Paket
    {
        protected byte[] data;
        protected byte[] command;
        protected byte[] messageType;

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public virtual byte[] Command
        {
            get { return command; }
            set { command = value; }
        }

        public virtual byte[] MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }
    }
}
