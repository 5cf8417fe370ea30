/*
 * Wraps a command code and an optional numeric parameter as a packet to send. Without a parameter
 * it stores a boxed int zero; the other constructor stores a boxed double.
 */
namespace PrisaRo.IO.Mark10.Commands
{
    public sealed class Mark10Cmd : Paket
    {
        public M10Command Command { get; private set; }
        public object Parameter { get; private set; }

        public Mark10Cmd(M10Command command)
        {
            Command = command;
            Parameter = 0;
        }

        public Mark10Cmd(M10Command command, double parameter)
        {
            Command = command;
            Parameter = parameter;
        }
    }
}
