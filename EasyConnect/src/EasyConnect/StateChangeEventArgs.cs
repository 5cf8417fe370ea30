using System;

namespace EasyConnect
{
    /// <summary>
    /// Carries the new state to StatusChanged subscribers, which receive it through a plain
    /// EventHandler and must cast to read State.
    /// </summary>
    public class StateChangeEventArgs : EventArgs
    {
        public TestRunnerStatus State { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="StateChangeEventArgs"/> class.
        /// </summary>
        /// <param name="state">The state of the application</param>
        public StateChangeEventArgs(TestRunnerStatus state)
        {
            State = state;
        }
    }
}
