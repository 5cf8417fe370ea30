using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using EasyConnect.Gui.Properties;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;

namespace EasyConnect.Gui
{
    /// <summary>
    /// Notify container class for taskbar
    /// </summary>
    internal class NotifyService
    {
        #region ---------- Fields --------------------------------------------

        /// <summary>
        /// Owned by this class; Dispose releases it and removes the tray icon.
        /// </summary>
        private readonly NotifyIcon _notifyIcon;
        private readonly ContextMenu _contextMenu;
        #endregion

        #region ---------- Get-/Set-Methods ----------------------------------
        public bool Visible
        {
            get
            {
                return this._notifyIcon.Visible;
            }

            set
            {
                this._notifyIcon.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the title for ballon tip
        /// </summary>
        public string BalloonTipTitle
        {
            get
            {
                return this._notifyIcon.BalloonTipTitle;
            }

            set
            {
                this._notifyIcon.BalloonTipTitle = value;
            }
        }

        /// <summary>
        /// Gets or sets the text for ballon tip
        /// </summary>
        public string BalloonTipText
        {
            get
            {
                return this._notifyIcon.BalloonTipText;
            }

            set
            {
                this._notifyIcon.BalloonTipText = value;
            }
        }

        /// <summary>
        /// Gets or sets the NotifyIcon icon
        /// </summary>
        public Icon Icon
        {
            get
            {
                return this._notifyIcon.Icon;
            }

            set
            {
                this._notifyIcon.Icon = value;
            }
        }
        /// <summary>
        /// Set the close/open item over context menu enabled property
        /// </summary>
        public bool EnableConnectItem
        {
            set
            {
                this.SetEnableConnectItem(value);
            }
        }
        #endregion

        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyService"/> class.
        /// </summary>
        /// <param name="window">Main window holding the context menu resource</param>
        public NotifyService(MainWindow window)
        {
            // The main window must define a ContextMenu resource named "MainWindow_ContextMenu",
            // or FindResource throws here.
            this._contextMenu = (ContextMenu)window.FindResource("MainWindow_ContextMenu");

            // The icon shows as soon as the service is built, starting in the disconnected state.
            // In .NET Framework, NotifyIcon.Text throws ArgumentException if it is longer than 63
            // characters, so the assembly title must fit.
            this._notifyIcon = new NotifyIcon
            {
                Icon = Resources.TrayDisconnected,
                Visible = true,
                Text = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title
            };

            // A right click opens the WPF context menu directly, because no Windows Forms menu is
            // attached to the icon.
            this._notifyIcon.MouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    this._contextMenu.IsOpen = true;
                }
            };

            // Show and Activate bring the window back. Resetting WindowState restores it if it was
            // minimized.
            this._notifyIcon.DoubleClick += (s, e) =>
            {
                App.Instance.MainWindow.Show();
                App.Instance.MainWindow.Activate();
                App.Instance.MainWindow.WindowState = WindowState.Normal;
            };
        }
        #endregion
        #region ---------- Methods -------------------------------------------

        /// <summary>
        /// Enabled/disabled the open/close Context Menu item
        /// </summary>
        /// <param name="enabled">If true, the item is enabled, else it isn't</param>
        private void SetEnableConnectItem(bool enabled)
        {
            for (int i = 0; i < this._contextMenu.Items.Count; i++)
            {
                // Every menu item must be a MenuItem; a separator or other item makes "as" return
                // null and throws here. All items named "MenuItem_Connect" are switched.
                if ((this._contextMenu.Items[i] as MenuItem).Name == "MenuItem_Connect")
                {
                    (this._contextMenu.Items[i] as MenuItem).IsEnabled = enabled;
                }
            }
        }
        /// <summary>
        /// Show Ballon-Tip in the taskbar of the current NotifyIcon.
        /// </summary>
        /// <param name="time">Display time in milliseconds</param>
        public void ShowBalloonTip(int time)
        {
            // Shows BalloonTipTitle and BalloonTipText as currently set, so set them before
            // calling this.
            this._notifyIcon.ShowBalloonTip(time);
        }

        /// <summary>
        /// Releases all resources used by this System.Windows.Forms.NotifyIcon.
        /// </summary>
        public void Dispose()
        {
            // NotifyService does not implement IDisposable, so a using block cannot call this. The
            // owner must call it, or the tray icon stays until the process ends.
            this._notifyIcon.Dispose();
        }
        #endregion
    }
}
