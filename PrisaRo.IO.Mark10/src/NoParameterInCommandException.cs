/*
 * Exception that records only which command it concerns; it sets no message or inner exception.
 */
using System;
using PrisaRo.IO.Mark10.Commands;

namespace PrisaRo.IO.Mark10
{
    [Serializable]
    public class NoParameterInCommandException : Exception
    {
        public M10Command Command { get; }

        public NoParameterInCommandException(M10Command command)
        {
            Command = command;
        }
    }
}
