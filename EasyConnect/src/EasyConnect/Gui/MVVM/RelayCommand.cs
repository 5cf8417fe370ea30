namespace EasyConnect.Gui.MVVM
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that relays Execute and CanExecute to the given delegates
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region ---------- Fields --------------------------------------------

        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;
        #endregion

        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">Action run by the command</param>
        /// <param name="canExecute">Whether the command can run</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion

        #region ---------- Methods -------------------------------------------

        /// <summary>
        /// WPF asks CanExecute again whenever the command manager suggests it
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
        #endregion
    }
}
