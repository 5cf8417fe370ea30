/*
 * Holds the GUI's user settings as a data contract: the serial link (port, baud rate, model), the
 * telegram layout and hot key, several flags and timing values. Only fields marked DataMember are
 * persisted. AutoStart is therefore not stored; it is read from and written to the current user's
 * Windows Run key each time it is accessed. GetDefaultSettings builds a fresh set of defaults, and
 * the OnDeserializing hook restores the field defaults that a loaded file may lack.
 */
using System;
using System.Runtime.Serialization;
using EasyConnect.Common.Updater;
using Microsoft.Win32;
using System.Windows;
using PrisaRo.IO;
using static System.Environment;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Reflection;

namespace EasyConnect.Common
{
    [DataContract(Name = "GuiSettings")]
    public class GuiSettings
    {
        [DataMember(Name = "ComPort")]
        private string _comPort;
        [DataMember(Name = "BaudRate")]
        private int _baudrate = 115200;
        [DataMember(Name = "ModelType")]
        private ModelType _modelType;
        /// <summary>
        /// Stored under the name Keys. Each entry is a token string as produced by ToEndCharString,
        /// such as "[VALUE]" or "{TAB}".
        /// </summary>
        [DataMember(Name = "Keys")]
        private string[] _telegramm;
        /// <summary>
        /// Taken from the current culture when the object is created or deserialized, so it is ","
        /// under de-CH and "." under en-US.
        /// </summary>
        [DataMember(Name = "DecimalSeparator")]
        private string _decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        [DataMember(Name = "AutoConnect")]
        private bool _autoConnect;
        [DataMember(Name = "HotKey")]
        private string[] _hotKey;
        [DataMember(Name = "SetZero")]
        private bool _setZero;
        [DataMember(Name = "ClearPeak")]
        private bool _clearPeak;
        [DataMember(Name = "Language")]
        private string _language;
        [DataMember(Name = "IsUpdate")]
        private bool _isUpdate;
        [DataMember(Name = "RequestWaitTime")]
        private int _requestWaitTime = 25;
        [DataMember(Name = "ConnectionTimeout")]
        private double _connectionTimeout = 1.0;

        public GuiSettings()
        {
        }

        /// <summary>
        /// The serializer skips the field initializers, so a file without these members reads
        /// their defaults.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _baudrate = 115200;
            _decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            _requestWaitTime = 25;
            _connectionTimeout = 1.0;
        }

        public string ComPort
        {
            get => _comPort;
            set => _comPort = value;
        }

        public int BaudRate
        {
            get => _baudrate;
            set => _baudrate = value;
        }

        public ModelType ModelType
        {
            get => _modelType;
            set => _modelType = value;
        }

        public string[] Telegramm
        {
            get => _telegramm;
            set => _telegramm = value;
        }

        public string DecimalSeparator
        {
            get => _decimalSeparator;
            set => _decimalSeparator = value;
        }

        public bool AutoStart
        {
            get => ReadRegistryInStartup();
            // Writes the registry only when the requested state differs from the current one, so
            // setting the same value twice changes nothing.
            set
            {
                if (ReadRegistryInStartup() != value)
                {
                    AddRemoveRegisterInStartup(value);
                }
            }

        }

        public bool AutoConnect
        {
            get => _autoConnect;
            set => _autoConnect = value;
        }

        public bool SetZero
        {
            get => _setZero;
            set => _setZero = value;
        }

        public bool ClearPeak
        {
            get => _clearPeak;
            set => _clearPeak = value;
        }

        public string[] HotKey
        {
            get => _hotKey;
            set => _hotKey = value;
        }

        public static string DefaultSeparator = "System default";

        public string Language
        {
            get => _language;
            set => _language = value;
        }

        public bool IsUpdate
        {
            get => _isUpdate;
            set => _isUpdate = value;
        }

        public int RequestWaitTime
        {
            get => _requestWaitTime;
            set => _requestWaitTime = value;
        }

        public double ConnectionTimeout
        {
            get => _connectionTimeout;
            set => _connectionTimeout = value;
        }

        public static GuiSettings GetDefaultSettings
        {
            get
            {
                // The telegram traces as follows: VALUE, TAB, UNIT, TAB, DATETIME, ENTER yield
                // "[VALUE]", "{TAB}", "[UNIT]", "{TAB}", "[DATE/TIME]", "{ENTER}". AutoStart is
                // set to the current registry state, so its setter sees no difference and writes
                // nothing.
                var config = new GuiSettings
                {
                    ComPort = "COM1",
                    Language = "de-CH",
                    IsUpdate = false,
                    AutoConnect = false,
                    AutoStart = ReadRegistryInStartup(),
                    BaudRate = 115200,
                    Telegramm =
                    [
                        EndChar.VALUE.ToEndCharString(),
                        EndChar.TAB.ToEndCharString(),
                        EndChar.UNIT.ToEndCharString(),
                        EndChar.TAB.ToEndCharString(),
                        EndChar.DATETIME.ToEndCharString(),
                        EndChar.ENTER.ToEndCharString()
                    ],
                    HotKey = ["Ctrl", "F10"],
                    ModelType = ModelType.M5_7
                };
                return config;
            }
        }

        /// <summary>
        /// Reports whether the Run key under HKEY_CURRENT_USER holds a value named after the entry
        /// assembly's title; the content of that value is not checked.
        /// </summary>
        public static bool ReadRegistryInStartup()
        {
            using var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            var assembly = Assembly.GetEntryAssembly();
            var title = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            if (key.GetValue(title) is null)
                return false;
            return true;
        }

        /// <summary>
        /// Adds or removes the Run entry, using the assembly title as the value name and the entry
        /// assembly's file path as the data. Each branch first re-checks the registry, so adding an
        /// existing entry or deleting a missing one is skipped rather than overwriting or throwing.
        /// </summary>
        private static void AddRemoveRegisterInStartup(bool isChecked)
        {
            using var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            if (isChecked)
            {
                if (!ReadRegistryInStartup())
                {
                    var assembly = Assembly.GetEntryAssembly();
                    var title = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
                    // Location gives the full path of the entry assembly file, which Windows then
                    // runs at logon.
                    key.SetValue(title, Assembly.GetEntryAssembly().Location);
                }
            }

            else
            {
                if (ReadRegistryInStartup())
                {
                    var assembly = Assembly.GetEntryAssembly();
                    var title = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
                    key.DeleteValue(title);
                }
            }
        }
    }
}
