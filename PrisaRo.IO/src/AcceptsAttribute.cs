/*
 * Tags a Message class with the id keys that Device.LoadMessages uses to register a factory for
 * it. The byte, string and int constructors each reduce the id to a string, and repeated
 * attributes add more keys.
 */
using System;
using System.Text;

namespace PrisaRo.IO
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AcceptsAttribute : Attribute
    {
        public string MessageId { get; protected set; }

        protected AcceptsAttribute() { }

        public AcceptsAttribute(byte[] messageId)
        {
            var enc = new ASCIIEncoding();
            MessageId = new string(enc.GetChars(messageId));
        }

        public AcceptsAttribute(string messageId)
        {
            MessageId = messageId;
        }
        public AcceptsAttribute(int messageId)
        {
            MessageId = messageId.ToString();
        }
    }
}
