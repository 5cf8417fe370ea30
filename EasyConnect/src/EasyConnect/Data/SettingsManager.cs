/*
 * Keeps the application's GuiSettings in an AppSettings.xml file under a given directory, reading
 * and writing it through the inherited static file helpers. Construction loads first. When the
 * file is missing or cannot be deserialized, it falls back to GuiSettings defaults and saves them.
 * Load also takes the startup flag from the registry and fills zero timing values.
 */
using EasyConnect.Common;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace EasyConnect.Data
{
    /// <summary>
    ///     Settings Manager which contains all settings related to application.
    /// </summary>
    public sealed class SettingsManager : FileHandling
    {
        #region Constants

        public const string FileName = "AppSettings.xml";

        #endregion

        #region Fields

        #region Private

        private readonly string _path;

        #endregion

        #endregion

        #region Properties

        #region Public

        /// <summary>
        ///     Gets or sets the GUI settings.
        /// </summary>
        public GuiSettings Settings { get; set; }

        #endregion

        #endregion

        #region Constructors

        public SettingsManager(string path)
        {
            _path = path;
            try
            {
                Load();
            }
            catch (FileNotFoundException)
            {
                // Reached when the file exists but cannot be opened or deserialized, which the
                // loader reports as FileNotFoundException; this path skips the registry read and
                // zero-value fills done in Load.
                Settings = GuiSettings.GetDefaultSettings;
                Save();
            }

            if (Settings == null)
            {
                Settings = GuiSettings.GetDefaultSettings;
                Save();
            }
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        ///     Loads the settings to the "Settings" property.
        /// </summary>
        public void Load()
        {
            // With isRequired true, a missing file returns null rather than throwing, and the
            // check below turns that into saved defaults.
            Settings = Load<GuiSettings>(Path.Combine(_path, FileName), isRequired: true);
            if (Settings == null)
            {
                Settings = GuiSettings.GetDefaultSettings;
                Save();
            }

            // AutoStart comes from the registry startup entry, so whatever the file stored is
            // overwritten on every load.
            Settings.AutoStart = GuiSettings.ReadRegistryInStartup();
            // Zero counts as unset: a file holding RequestWaitTime 0 loads as 25, and
            // ConnectionTimeout 0 as 1.
            if (Settings.RequestWaitTime == 0)
                Settings.RequestWaitTime = 25;

            if (Settings.ConnectionTimeout == 0)
                Settings.ConnectionTimeout = 1;
        }

        /// <summary>
        ///     Saves the "Settings" property.
        /// </summary>
        public void Save()
        {
            // The helper swallows access-denied errors, so a failed write gives no sign here.
            Save(Path.Combine(_path, FileName), Settings);
        }

        #endregion

        #endregion
    }
}
