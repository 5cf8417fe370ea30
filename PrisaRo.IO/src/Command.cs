namespace PrisaRo.IO
{
    /// <summary>
    /// Base Class to implement Commands
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// Holds the command object of a subclass; this class never reads it itself.
        /// </summary>
        object _command;
        public abstract string Message { get; }

        
        protected object Commando
        {
            get { return _command; }
            set { _command = value; }
        }
    }
}
