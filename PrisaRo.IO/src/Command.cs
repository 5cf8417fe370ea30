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
        object _commnad;
        public abstract string Message { get; }

        
        protected object Commando
        {
            get { return _commnad; }
            set { _commnad = value; }
        }
    }
}
