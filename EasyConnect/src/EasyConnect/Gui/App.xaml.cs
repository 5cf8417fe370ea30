namespace EasyConnect.Gui
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows;
    using System.Windows.Markup;
    using EasyConnect.Common.Updater;
    using EasyConnect.Data;

    /// <summary>
    /// The application: settings, licence data and the language of the windows
    /// </summary>
    public partial class App : Application
    {
        #region ---------- Fields --------------------------------------------

        /// <summary>
        /// The language strings now merged into the application resources
        /// </summary>
        private ResourceDictionary _language;
        #endregion

        #region ---------- Get-/Set-Methods ----------------------------------

        /// <summary>
        /// Gets the running application
        /// </summary>
        public static App Instance => (App)Current;

        /// <summary>
        /// Gets the culture of the chosen language
        /// </summary>
        public static CultureInfo CultureInfo { get; private set; } = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Gets the folder of the exe, which holds the Cultures folders
        /// </summary>
        public string CurrentDirectory { get; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Gets the settings of the application
        /// </summary>
        public SettingsManager AppSettings { get; private set; }

        /// <summary>
        /// Gets the licence data shown in the about window
        /// </summary>
        public License LicenseData { get; private set; } = new License();
        #endregion

        #region ---------- Methods -------------------------------------------

        /// <summary>
        /// Reads the settings and licence data, sets the language and shows the main window, then
        /// starts the update check when it is switched on and UpdaterSettings.xml is beside the exe
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppSettings = new SettingsManager(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EasyConnect"));
            SwitchLanguage(AppSettings.Settings.Language);

            string licenseFile = Path.Combine(CurrentDirectory, "License.xml");
            if (File.Exists(licenseFile))
            {
                LicenseData = FileHandling.Load<License>(licenseFile, false);
            }

            var mainWindow = new MainWindow();
            MainWindow = mainWindow;
            mainWindow.Show();

            string updaterSettings = Path.Combine(CurrentDirectory, UpdaterSettingsManager.UpdaterSettingsFile);
            if (AppSettings.Settings.IsUpdate && File.Exists(updaterSettings))
            {
                mainWindow.CheckForUpdate(updaterSettings);
            }
        }

        /// <summary>
        /// Loads the strings of Cultures/name/ into the application resources and makes name the
        /// culture of the UI thread
        /// </summary>
        /// <param name="name">Culture name, e.g. "de-CH"</param>
        public void SwitchLanguage(string name)
        {
            var language = new ResourceDictionary();
            foreach (var file in Directory.GetFiles(Path.Combine(CurrentDirectory, "Cultures", name), "*.xaml"))
            {
                using (var stream = File.OpenRead(file))
                {
                    language.MergedDictionaries.Add((ResourceDictionary)XamlReader.Load(stream));
                }
            }

            Resources.MergedDictionaries.Remove(_language);
            Resources.MergedDictionaries.Add(language);
            _language = language;

            CultureInfo = new CultureInfo(name);
            Thread.CurrentThread.CurrentCulture = CultureInfo;
            Thread.CurrentThread.CurrentUICulture = CultureInfo;
        }
        #endregion
    }
}
