/*
 * Message for replies starting with "Seria" or "Senso". It stores the raw line, and Serial parses
 * the text from two characters past the first colon as an int, so "Serial: 1234" gives 1234.
 * Non-numeric text there makes Serial throw FormatException.
 */
using System;

namespace PrisaRo.IO.Mark10.Messages
{
    [Accepts("Seria")]
    [Accepts("Senso")]
    public class SerialNumber : Message
    {
        public string Serialnumber { get; private set; }
        public int Serial
        {
            get
            {
                return Convert.ToInt32(Serialnumber.Substring(Serialnumber.IndexOf(':') + 2, Serialnumber.Length - Serialnumber.IndexOf(':') - 2));
            }
        }

        public override void Accept(Paket paket)
        {
            var function = typeof(GaugePaket).GetMethod("GetSerialNumber");

            Serialnumber = (string)function.Invoke(paket, null);
        }

        public override string ToString()
        {
            return "Serial Number: " + Serialnumber;
        }
    }
}
