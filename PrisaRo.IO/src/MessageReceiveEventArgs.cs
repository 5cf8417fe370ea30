using System;

namespace PrisaRo.IO
{
    /// <summary>
    /// Represents the RecieveEventArgs.
    /// </summary>
    public class MessageReceiveEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the Message
        /// </summary>
        public Message Msg { get; }
        /// <summary>
        /// Gets the TimeStamp of the Message Recieved, when the MessageReceive Event gets triggered.
        /// </summary>
        public DateTime TimeStamp { get; }
                
        /// <summary>
        /// The message is raised as the event payload.
        /// </summary>
        public MessageReceiveEventArgs(Message message)
        {
            Msg = message;
            // Local time taken when the args are built, which is when the event fires, not when
            // the bytes arrived.
            TimeStamp = DateTime.Now;
        }
        
    }
}
