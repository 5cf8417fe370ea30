namespace EasyConnect.Gui
{
    /// <summary>
    /// The main window: owner of the other windows, and holder of the tray's context menu
    /// </summary>
    public partial class MainWindow : BaseWindow
    {
        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
            : base(null)
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
