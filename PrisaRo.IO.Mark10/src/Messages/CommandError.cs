/*
 * Message for replies starting with "*". Accept pulls the error code from the packet by reflection
 * and prints its enum name to the console.
 */
using System;

namespace PrisaRo.IO.Mark10.Messages
{
    [Accepts("*")]
    public class CommandError : Message
    {
        public GaugeError Error { get; private set; }

        public override void Accept(Paket paket)
        {
            var function = typeof(GaugePaket).GetMethod("GetError");

            Error = (GaugeError)function.Invoke(paket, null);

            // A code missing from the enum has no name, so an empty line is printed.
            Console.WriteLine(Enum.GetName(typeof(GaugeError), Error));
        }

        public enum GaugeError
        {
            None = 0,
            IllegalCommand = 10,
            NotApplicable = 11,
            InvalidSpecifier = 21,
            ValueTooLarge = 22,
            CommandStringToLong = 51
        }
    }
}
