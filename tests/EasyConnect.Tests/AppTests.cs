using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using EasyConnect.Common;
using EasyConnect.Data;
using EasyConnect.Gui;
using Microsoft.Win32;
using PrisaRo.IO;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// A per-test folder that is not created here; the code under test creates it, and Dispose
    /// deletes it with its contents.
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form is 32 hex digits without dashes, so tests never share a folder.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "EasyConnect" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            // Every Windows has this key; Mono's emulated registry starts without it.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Dispose();
        }

        public void Dispose()
        {
            if (Directory.Exists(Path)) Directory.Delete(Path, true);
        }
    }

    public class AppTests
    {
        [Fact]
        public void ConnectOnAPortThatCannotOpenFails()
        {
            var settings = GuiSettings.GetDefaultSettings;
            settings.ComPort = "/nonexistent/ttyEasyConnect";
            var states = new List<TestRunnerStatus>();
            using (var runner = new TestRunner(settings))
            {
                runner.StatusChanged += (s, e) => states.Add(((StateChangeEventArgs)e).State);
                // A port that cannot open raises exactly one status, Disconnected; the later
                // Disconnect and Dispose add none.
                Assert.Throws<NotConnectedException>(() => runner.Connect());
                runner.Disconnect();
            }
            Assert.Equal(new List<TestRunnerStatus> { TestRunnerStatus.Disconnected }, states);
        }

        [Fact]
        public void SettingsStartWithDefaultsThatAreReadBack()
        {
            using (var folder = new TempFolder())
            {
                // The first manager writes the defaults; the second only reads them back from the
                // file.
                new SettingsManager(folder.Path);
                var settings = new SettingsManager(folder.Path).Settings;
                Assert.Equal("COM1", settings.ComPort);
                Assert.Equal(115200, settings.BaudRate);
                Assert.Equal("de-CH", settings.Language);
                Assert.Equal(new[] { "Ctrl", "F10" }, settings.HotKey);
                Assert.Equal(new[] { "[VALUE]", "{TAB}", "[UNIT]", "{TAB}", "[DATE/TIME]", "{ENTER}" }, settings.Telegramm);
            }
        }

        [Fact]
        public void UnreadableSettingsAreReplacedByDefaults()
        {
            using (var folder = new TempFolder())
            {
                Directory.CreateDirectory(folder.Path);
                var file = Path.Combine(folder.Path, SettingsManager.FileName);
                // Both the manager and FileHandling.Load read a file that is not XML as the
                // defaults.
                File.WriteAllText(file, "not xml");
                Assert.Equal("COM1", new SettingsManager(folder.Path).Settings.ComPort);
                Assert.Equal("COM1", FileHandling.Load<GuiSettings>(file, false).ComPort);
            }
        }

        [Fact]
        public void StoredWaitTimeOfZeroReadsAsDefault()
        {
            using (var folder = new TempFolder())
            {
                var stored = GuiSettings.GetDefaultSettings;
                // A stored wait time of zero reads as the default of 25.
                stored.RequestWaitTime = 0;
                FileHandling.Save(Path.Combine(folder.Path, SettingsManager.FileName), stored);
                Assert.Equal(25, new SettingsManager(folder.Path).Settings.RequestWaitTime);
                // A file without a member reads that member's default.
                var file = XDocument.Load(Path.Combine(folder.Path, SettingsManager.FileName));
                // Matched by local name because the element carries the data contract namespace.
                file.Root.Elements().First(x => x.Name.LocalName == "BaudRate").Remove();
                file.Save(Path.Combine(folder.Path, SettingsManager.FileName));
                Assert.Equal(115200, new SettingsManager(folder.Path).Settings.BaudRate);
            }
        }

        [Fact]
        public void FolderLoadReturnsEveryFileAndCreatesAMissingFolder()
        {
            using (var folder = new TempFolder())
            {
                // A missing folder yields no files and is created on the way.
                Assert.Empty(FileHandling.Load<License>(folder.Path, ".xml", SearchOption.TopDirectoryOnly));
                Assert.True(Directory.Exists(folder.Path));
                FileHandling.Save(Path.Combine(folder.Path, "a.xml"), new License { LicenseNumber = "1" });
                FileHandling.Save(Path.Combine(folder.Path, "b.xml"), new License { LicenseNumber = "2" });
                var numbers = new List<string>();
                foreach (var license in FileHandling.Load<License>(folder.Path, ".xml", SearchOption.TopDirectoryOnly))
                    numbers.Add(license.LicenseNumber);
                // Sorted because the file order is not fixed.
                numbers.Sort();
                Assert.Equal(new[] { "1", "2" }, numbers);
            }
        }

        [Fact]
        public void HotKeyIsReadFromItsText()
        {
            var hotKey = new HotKey("Ctrl+Shift+F5");
            Assert.Equal(new[] { "Ctrl", "Shift", "F5" }, hotKey.Keys());
            Assert.Equal("Ctrl+Shift+F5", hotKey.ToString());
            // Unknown names are dropped; the rest keep their order.
            Assert.Equal("Alt+F10", new HotKey(new[] { "Alt", "Nonsense", "F10" }).ToString());
            // Keys() stores the key upper-cased, as the settings keep it.
            Assert.Equal(System.Windows.Forms.Keys.NumPad1, new HotKey(new HotKey("Ctrl+NumPad1").Keys()).Key);
        }
    }
}
