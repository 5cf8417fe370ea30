/*
 * Builds an exception whose message, formatted with the invariant culture, says that a given
 * device model does not support a given command.
 */
using System;
using System.Globalization;
using PrisaRo.IO.Mark10.Commands;

namespace PrisaRo.IO.Mark10
{
    [Serializable]
    public class DeviceCommandTypeException : Exception
    {
        /// <summary>
        /// Hides Exception.Message with the same text.
        /// </summary>
        public new string Message { get; }

        public DeviceCommandTypeException(ModelType devicetype, M10Command command)
            : base(string.Format(CultureInfo.InvariantCulture, "{0} does not support the command {1}",
                    devicetype.ToString(), command.ToString()))
        {
            // The formatted text is copied here, since without this assignment the hiding property
            // would return null.
            Message = base.Message;
        }
    }
}
