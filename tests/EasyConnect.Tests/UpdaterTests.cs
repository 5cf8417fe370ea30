/*
 * The tests check the WebDAV updater against a real rclone server that the WebDavServer fixture
 * starts once for the UpdaterTests class and stops afterwards. The fixture writes a Version.xml
 * and an installer into a temporary tree, starts the server and blocks until its port accepts
 * connections. The tests cover decrypting stored credentials, finding the served version,
 * downloading the installer, starting the installer, rejecting a wrong password, and comparing
 * versions part by part. The download and update tests write fixed file names into the temp
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using EasyConnect.Common.Updater;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// A real WebDAV server (rclone) on 127.0.0.1:443, the port DavUpdater fixes, serving a
    /// Version.xml and one .exe under the path DavUpdater builds.
    /// </summary>
    public sealed class WebDavServer : IDisposable
    {
        /// <summary>
        /// A Guid in the name keeps each fixture's tree separate, so Dispose can delete it
        /// recursively.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "EasyConnectDav" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;

        public WebDavServer()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Root, "remote.php", "dav", "files", "tester", "EasyConnect")).FullName;
            using (var file = File.Create(Path.Combine(folder, "Version.xml")))
                new DataContractSerializer(typeof(VersionInfos)).WriteObject(file, new VersionInfos
                {
                    LatestVersion = "1.2.0.0", MinimalRequired = "1.1.0.0", ProductName = "EasyConnect", VersionNotes = "notes", MinimalRequiredNotes = "required"
                });
            // The download test reads this exact text back from the downloaded file.
            File.WriteAllText(Path.Combine(folder, "EasyConnect_1.2.0.0.exe"), "installer");
            // The user and password here must match those passed to DavUpdater, or the version
            // check fails.
            _server = Process.Start(new ProcessStartInfo("rclone", $"serve webdav \"{Root}\" --addr 127.0.0.1:443 --user tester --pass secret")
            {
                UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true
            });
            // Polls for up to 15 seconds, retrying a TCP connect every 100 ms, and leaves the
            // constructor on the first successful connect.
            var until = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < until)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", 443)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // The constructor is about to throw, so no instance reaches a caller that could
            // dispose it. Cleaning up here stops the process and removes the tree.
            Dispose();
            throw new TimeoutException("the WebDAV server did not start");
        }

        public void Dispose()
        {
            if (!_server.HasExited) _server.Kill();
            // Waiting for the process to exit releases its hold on the served files before the
            // tree is deleted.
            _server.WaitForExit(5000);
            Directory.Delete(Root, true);
        }
    }

    public class UpdaterTests : IClassFixture<WebDavServer>
    {
        static DavUpdater Updater(string password) =>
            new DavUpdater(new CredentialSettings { Url = "http://127.0.0.1", UserName = "tester", Password = password }, int.MinValue);

        [Fact]
        public void SettingsAreReadDecrypted()
        {
            // GetTempFileName creates an empty file, which File.Create then overwrites.
            var file = Path.GetTempFileName();
            try
            {
                using (var stream = File.Create(file))
                    new DataContractSerializer(typeof(CredentialSettings)).WriteObject(stream, new CredentialSettings
                    {
                        Url = UpdaterHelper.EncryptString("http://127.0.0.1"),
                        UserName = UpdaterHelper.EncryptString("tester"),
                        Password = UpdaterHelper.EncryptString("secret")
                    });
                var settings = UpdaterSettingsManager.GetSettings(file);
                Assert.Equal("http://127.0.0.1", settings.Url);
                Assert.Equal("tester", settings.UserName);
                Assert.Equal("secret", settings.Password);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CheckFindsTheServedVersion()
        {
            var updater = Updater("secret");
            VersionAvailableEventArgs found = null;
            updater.GetVersionEvent += (s, e) => found = e;
            updater.CheckForNewAppVersion(new Version(1, 0, 0, 0));
            Assert.Equal("notes", found.UpdateInfos.VersionNotes);
            Assert.True(found.IsUpdateAvailable);
            Assert.False(found.FullFillMinimalVersion);
            Assert.Same(found.UpdateInfos, updater.VersionInfos);
        }

        [Fact]
        public void DownloadWritesTheInstaller()
        {
            var updater = Updater("secret");
            var progress = new List<string>();
            updater.DownloadProgressEvent += (s, e) => progress.Add($"{e.Current}/{e.Total}");
            var setup = Path.Combine(Path.GetTempPath(), "setup.exe");
            // Deleting the file first means a leftover file cannot pass the check. File.Delete
            // does not throw when the file is absent.
            File.Delete(setup);
            updater.DownloadFiles();
            Assert.Equal("installer", File.ReadAllText(setup));
            // One file is downloaded, and progress is reported once before it and once after it.
            Assert.Equal(new[] { "0/1", "1/1" }, progress);
        }

        [Fact]
        public void UpdateStartsTheInstallerWhenTheAppHasAlreadyExited()
        {
            var installer = Path.Combine(Path.GetTempPath(), "Setup.exe");
            var started = Path.GetTempFileName();
            File.Delete(started);
            // The "installer" is a shell script that creates a marker file, so the test can see
            // that it was started. The chmod call and the script make this test depend on a POSIX
            // system.
            File.WriteAllText(installer, $"#!/bin/sh\ntouch '{started}'\n");
            Process.Start("chmod", $"+x \"{installer}\"").WaitForExit();
            var app = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
            // `true` exits at once, so the updater receives the Id of a process that has already
            // ended.
            app.WaitForExit();
            try
            {
                new DavUpdater(new CredentialSettings { Url = "http://127.0.0.1", UserName = "tester", Password = "secret" }, app.Id).ExecuteUpdate();
                // Waits up to 50 × 100 ms = 5 s for the marker, because the installer runs on its
                // own.
                for (var i = 0; i < 50 && !File.Exists(started); i++) Thread.Sleep(100);
                Assert.True(File.Exists(started));
            }
            finally
            {
                File.Delete(installer);
                File.Delete(started);
            }
        }

        [Fact]
        public void WrongPasswordGivesNoVersion()
        {
            var updater = Updater("wrong");
            updater.GetVersionEvent += (s, e) => { };
            // Assert.Throws requires exactly Exception, not a subclass, with this message.
            Assert.Equal("no Version Available!", Assert.Throws<Exception>(() => updater.CheckForNewAppVersion(new Version(1, 0, 0, 0))).Message);
        }

        [Fact]
        public void VersionsAreComparedAtTheirBoundary()
        {
            var infos = new VersionInfos { LatestVersion = "1.2.0.0", MinimalRequired = "1.1.0.0" };
            Assert.True(new VersionAvailableEventArgs(infos, new Version(1, 1, 9, 0)).IsUpdateAvailable);
            // A current version equal to the latest version is not an update.
            Assert.False(new VersionAvailableEventArgs(infos, new Version(1, 2, 0, 0)).IsUpdateAvailable);
            // A current version equal to the minimum meets the minimum.
            Assert.True(new VersionAvailableEventArgs(infos, new Version(1, 1, 0, 0)).FullFillMinimalVersion);
            Assert.False(new VersionAvailableEventArgs(infos, new Version(1, 0, 9, 0)).FullFillMinimalVersion);
            // Three parts against the app's four, and two-digit parts, compare part by part.
            var shortForm = new VersionInfos { LatestVersion = "1.3.0", MinimalRequired = "1.1.0" };
            Assert.True(new VersionAvailableEventArgs(shortForm, new Version(1, 2, 0, 0)).IsUpdateAvailable);
            Assert.False(new VersionAvailableEventArgs(shortForm, new Version(1, 0, 9, 0)).FullFillMinimalVersion);
            Assert.False(new VersionAvailableEventArgs(new VersionInfos { LatestVersion = "1.10.0.0" }, new Version(2, 0, 0, 0)).IsUpdateAvailable);
        }
    }
}
