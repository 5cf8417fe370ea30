using System;
using System.Globalization;
using PrisaRo.IO.Mark10.Commands;

namespace PrisaRo.IO.Mark10
{
    [Serializable]
    public class DeviceCommandTypeException : Exception
    {
        /// <summary>
        /// Hides Exception.Message. The base Message keeps its default text.
        /// </summary>
        public new string Message { get; }

        public DeviceCommandTypeException(ModelType devicetype, M10Command command)
        {
            Message =
                string.Format(CultureInfo.InvariantCulture, "{0} does not support the command {1}",
                    devicetype.ToString(), command.ToString());
        }
    }
}
