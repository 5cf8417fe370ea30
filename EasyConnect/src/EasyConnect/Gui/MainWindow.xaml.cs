namespace EasyConnect.Gui
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using EasyConnect.Common.Updater;
    using MahApps.Metro.Controls.Dialogs;
    using PrisaRo.IO;
    using PrisaRo.IO.Mark10.Messages;
    using F = System.Windows.Forms;

    /// <summary>
    /// The main window: owner of the other windows and of the tray icon; connects the gauge, and
    /// types a reading into the active window on the global hotkey
    /// </summary>
    public partial class MainWindow : BaseWindow
    {
        #region ---------- Fields --------------------------------------------

        /// <summary>
        /// Win32 posts this message to the window that registered the hotkey each time the key is
        /// pressed.
        /// </summary>
        private const int WM_HOTKEY = 0x0312;

        private readonly NotifyService _notifyService;
        private readonly MenuItem _connectItem;
        private TestRunner _testRunner;
        private TestRunnerStatus? _status;

        /// <summary>
        /// Set by Exit: only then does closing the window end the program
        /// </summary>
        private bool _exit;
        #endregion

        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
            : base(null)
        {
            this.InitializeComponent();
            this.Title = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title;
            // First throws unless the context menu holds an item named MenuItem_Connect.
            _connectItem = ((ContextMenu)FindResource("MainWindow_ContextMenu")).Items.Cast<MenuItem>().First(x => x.Name == "MenuItem_Connect");
            _notifyService = new NotifyService(this);
            // _status is still null here, so the start state shows no balloon tip.
            ShowStatus(TestRunnerStatus.Disconnected);

            // Connect is async void: the constructor returns while the port is still opening.
            if (App.Instance.AppSettings.Settings.AutoConnect)
            {
                Connect();
            }
        }
        #endregion

        #region ---------- Methods -------------------------------------------

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Registers the hotkey of the settings for this window, in place of the one before
        /// </summary>
        private void SetHotKey()
        {
            // The handle is only there once the window's source exists, which is why the first
            // call comes from OnSourceInitialized.
            IntPtr handle = new WindowInteropHelper(this).Handle;
            HotKey hotKey = new HotKey(App.Instance.AppSettings.Settings.HotKey);
            uint modifiers = HotKey.MOD_NONE;
            if (hotKey.Ctrl)
            {
                modifiers |= HotKey.MOD_CONTROL;
            }
            if (hotKey.Shift)
            {
                modifiers |= HotKey.MOD_SHIFT;
            }
            if (hotKey.Alt)
            {
                modifiers |= HotKey.MOD_ALT;
            }

            // The id may already be held by the previous keys; unregistering first lets the same
            // id carry the new ones.
            UnregisterHotKey(handle, HotKey.HOTKEY_ID);
            RegisterHotKey(handle, HotKey.HOTKEY_ID, modifiers, (uint)hotKey.Key);
        }

        /// <summary>
        /// Connects a new TestRunner built from the current settings
        /// </summary>
        private async void Connect()
        {
            // Disabled until the finally below, success or failure, so a second click cannot start
            // a second runner while one connects.
            _notifyService.EnableConnectItem = false;
            TestRunner testRunner = new TestRunner(App.Instance.AppSettings.Settings);
            testRunner.StatusChanged += TestRunner_StatusChanged;
            testRunner.ValueReceived += TestRunner_ValueReceived;
            // The runner raises its events on its own thread; BeginInvoke moves the text updates
            // to the UI thread.
            testRunner.TypeReceived += (s, e) => Dispatcher.BeginInvoke(new Action(() =>
                MainWindowRun_Model.Text = ((ModelNumber)((MessageReceiveEventArgs)e).Msg).Number));
            testRunner.SerialReceived += (s, e) => Dispatcher.BeginInvoke(new Action(() =>
                MainWindowRun_Serial.Text = ((SerialNumber)((MessageReceiveEventArgs)e).Msg).Serial.ToString(App.CultureInfo)));
            // The TimeoutError status that follows each timeout shows it.
            testRunner.TimeoutEvent += (s, e) => { };
            // Stored before the connect finishes, so the menu item and the hotkey already see this
            // runner while it connects.
            _testRunner = testRunner;

            try
            {
                // Runs off the UI thread; an exception from Connect comes back at this await.
                await Task.Run(() => testRunner.Connect());
            }
            catch (Exception ex) when (ex is NotConnectedException || ex is UnauthorizedAccessException)
            {
                // Drops the runner first, so the next click on the item connects anew.
                Disconnect();
                await ShowMessageBoxAsync(
                    (string)FindResource("MainWindowCap_NotConnected"),
                    string.Format(App.CultureInfo, (string)FindResource("MainWindowMsg_NotConnected"), App.Instance.AppSettings.Settings.ComPort),
                    MessageDialogStyle.Affirmative,
                    new MetroDialogSettings { AffirmativeButtonText = (string)FindResource("Application_MetroDialogButton_Ok") });
            }
            finally
            {
                _notifyService.EnableConnectItem = true;
            }
        }

        /// <summary>
        /// Closes and drops the TestRunner
        /// </summary>
        private void Disconnect()
        {
            // Both null checks make this harmless with no runner, as after a failed connect or
            // when closing.
            _testRunner?.Disconnect();
            _testRunner?.Dispose();
            _testRunner = null;
        }

        /// <summary>
        /// Shows a status in the window, the tray icon and, when it changed, a balloon tip
        /// </summary>
        private void ShowStatus(TestRunnerStatus status)
        {
            // The text key comes from the StatusLocalisationEnum attribute on the enum member and
            // is read in the app culture.
            string text = Locales.Locales.ResourceManager.GetString(status.GetAttribute<StatusLocalisationEnum>().LocString, App.CultureInfo);
            MainWindowRun_Status.Text = text;
            _notifyService.Icon = status == TestRunnerStatus.Connected ? Properties.Resources.TrayConnected : Properties.Resources.TrayDisconnected;
            // Reads Disconnect only while a runner exists and the status is not Disconnected.
            _connectItem.SetResourceReference(HeaderedItemsControl.HeaderProperty,
                _testRunner != null && status != TestRunnerStatus.Disconnected ? "MainWindowMenu_Disconnect" : "MainWindowMenu_Connect");

            // No balloon on the first status or when the same status repeats; the tip shows for
            // 3000 ms.
            if (_status != null && _status != status)
            {
                _notifyService.BalloonTipTitle = this.Title;
                _notifyService.BalloonTipText = text;
                _notifyService.ShowBalloonTip(3000);
            }
            _status = status;
        }

        /// <summary>
        /// Looks for a newer version on the update server, and installs it when the user agrees.
        /// A failed check leaves the program running as it is.
        /// </summary>
        /// <param name="path">The UpdaterSettings.xml file</param>
        public async void CheckForUpdate(string path)
        {
            try
            {
                DavUpdater updater = new DavUpdater(UpdaterSettingsManager.GetSettings(path), Process.GetCurrentProcess().Id);
                VersionAvailableEventArgs version = null;
                // If the event never fires, version stays null and the check below throws into the
                // catch, which ends the check.
                updater.GetVersionEvent += (s, e) => version = e;
                updater.DownloadProgressEvent += (s, e) => Dispatcher.BeginInvoke(new Action(() =>
                    MainWindowTextBlock_Update.Text = string.Format(App.CultureInfo, (string)FindResource("MainWindow_UpdateProgress"), e.Current, e.Total)));
                // A failed check, such as a wrong password, throws; the catch then leaves the
                // program as it is.
                await Task.Run(() => updater.CheckForNewAppVersion(Assembly.GetExecutingAssembly().GetName().Version));
                if (!version.IsUpdateAvailable)
                {
                    return;
                }

                string message = version.UpdateInfos.VersionNotes;
                // Below the minimal version the required notes are appended to the question.
                if (!version.FullFillMinimalVersion)
                {
                    message += Environment.NewLine + version.UpdateInfos.MinimalRequiredNotes;
                }

                MessageDialogResult answer = await ShowMessageBoxAsync(
                    (string)FindResource("MainWindowCap_Update"),
                    message,
                    MessageDialogStyle.AffirmativeAndNegative,
                    new MetroDialogSettings
                    {
                        AffirmativeButtonText = (string)FindResource("Application_MetroDialogButton_Yes"),
                        NegativeButtonText = (string)FindResource("Application_MetroDialogButton_No"),
                    });
                if (answer == MessageDialogResult.Affirmative)
                {
                    // The download runs off the UI thread; progress reaches the text block through
                    // the Dispatcher.
                    await Task.Run(() => updater.DownloadFiles());
                    // The installer closes this window, which then ends the program.
                    _exit = true;
                    updater.ExecuteUpdate();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        #region ---------- Events --------------------------------------------

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The hook is in place before the hotkey is registered, so the first press is already
            // seen.
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(HwndHook);
            SetHotKey();
        }

        /// <summary>
        /// The global hotkey asks the gauge for a reading
        /// </summary>
        private IntPtr HwndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // wParam carries the id given to RegisterHotKey; other hotkeys pass on.
            if (msg == WM_HOTKEY && wParam.ToInt32() == HotKey.HOTKEY_ID)
            {
                // With no runner the press is still swallowed and nothing is asked.
                _testRunner?.RequestValue();
                handled = true;
            }

            return IntPtr.Zero;
        }

        private void TestRunner_StatusChanged(object sender, EventArgs e)
        {
            // The device type and serial are requested from the runner's thread; only the display
            // goes through the Dispatcher.
            TestRunnerStatus status = ((StateChangeEventArgs)e).State;
            if (status == TestRunnerStatus.Connected)
            {
                (sender as TestRunner).RequestDeviceType();
                (sender as TestRunner).RequestSerialNumber();
            }

            Dispatcher.BeginInvoke(new Action(() => ShowStatus(status)));
        }

        /// <summary>
        /// Types one line built from the reading into the active window
        /// </summary>
        private void TestRunner_ValueReceived(object sender, EventArgs e)
        {
            // The cast holds only while ValueReceived carries WeightValue messages.
            MeasurValue value = ((WeightValue)((MessageReceiveEventArgs)e).Msg).Value;
            var settings = App.Instance.AppSettings.Settings;
            // With the default telegram [VALUE] {TAB} [UNIT] {TAB} [DATE/TIME] {ENTER}, one
            // reading fills three fields and ends with Enter.
            string line = SettingsWindow.GenerateChars(settings.Telegramm.ToList(), value, settings.DecimalSeparator);
            // SendKeys reads + ^ % ~ ( ) { } [ ] as commands; in braces they are typed as they are.
            Dispatcher.BeginInvoke(new Action(() => F.SendKeys.SendWait(Regex.Replace(line, @"[+^%~(){}\[\]]", "{$0}"))));
        }

        private void MenuItem_Connect_Click(object sender, RoutedEventArgs e)
        {
            // The same item connects or disconnects, depending on whether a runner exists.
            if (_testRunner == null)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
        }

        private void MenuItem_Settings_Click(object sender, RoutedEventArgs e)
        {
            new SettingsWindow(this).ShowDialog();
            // The dialog may have changed the hotkey, so it is registered again once the dialog
            // closes.
            SetHotKey();
        }

        private void MenuItem_About_Click(object sender, RoutedEventArgs e)
        {
            new AboutWindow(this).ShowDialog();
        }

        private void MenuItem_License_Click(object sender, RoutedEventArgs e)
        {
            new LicenseInformationWindow(this, App.Instance.LicenseData.LicenseNumber).ShowDialog();
        }

        private void MenuItem_Exit_Click(object sender, RoutedEventArgs e)
        {
            _exit = true;
            this.Close();
        }

        /// <summary>
        /// Closing hides the window, unless the program ends
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Without _exit the window only hides and lives on behind the tray icon.
            if (!_exit)
            {
                e.Cancel = true;
                this.Hide();
            }

            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Releases the system-wide hotkey, closes the gauge and removes the tray icon as the
            // program ends.
            UnregisterHotKey(new WindowInteropHelper(this).Handle, HotKey.HOTKEY_ID);
            Disconnect();
            _notifyService.Dispose();
            base.OnClosed(e);
        }
        #endregion
    }
}
