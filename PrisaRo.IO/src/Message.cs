using System.Linq;
using System.Runtime.Serialization;

namespace PrisaRo.IO
{
    /// <summary>
    /// Represents a Message from a Device.
    /// </summary>
    [DataContract(Name = "Message")]
    public abstract class Message
    {
        /// <summary>
        /// Fills the message from a received packet.
        /// </summary>
        public abstract void Accept(Paket paket);

        /// <summary>
        /// By default an empty packet; subclasses override this to build outgoing frames.
        /// </summary>
        public virtual Paket Create()
        {
            return new Paket();
        }
        
    }
}
