namespace EasyConnect.Gui
{
    using System.Threading.Tasks;
    using MahApps.Metro.Controls;
    using MahApps.Metro.Controls.Dialogs;

    /// <summary>
    /// Base of the application's windows, owned by the main window
    /// </summary>
    public class BaseWindow : MetroWindow
    {
        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWindow"/> class.
        /// </summary>
        /// <param name="parent">Window object for owner, null for the main window itself</param>
        public BaseWindow(MainWindow parent)
        {
            this.Owner = parent;
        }
        #endregion
        #region ---------- Methods -------------------------------------------

        /// <summary>
        /// Shows a message dialog over this window and returns the user's answer
        /// </summary>
        public Task<MessageDialogResult> ShowMessageBoxAsync(
            string title,
            string message,
            MessageDialogStyle style,
            MetroDialogSettings settings)
        {
            return this.ShowMessageAsync(title, message, style, settings);
        }
        #endregion
    }
}
