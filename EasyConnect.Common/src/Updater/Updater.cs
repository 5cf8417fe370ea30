/*
 * Base class for updaters. A subclass supplies how Version.xml and the installer are fetched,
 * while this class stores the version record, raises the events and runs the installer. The
 * expected call order is CheckForNewAppVersion, then DownloadFiles, then ExecuteUpdate.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace EasyConnect.Common.Updater
{
    public abstract class Updater : IUpdater
    {
        protected readonly CredentialSettings Settings;
        protected readonly int ProcessId;
        protected const string VersionFile = "Version.xml";

        protected abstract VersionInfos GetAppVersionFile();
        public VersionInfos VersionInfos { get; protected set; }
        public abstract void DownloadFiles();
        protected string InstallerFile = "Setup.exe";
        protected readonly string TempFolder = Path.GetTempPath();
        public event EventHandler<VersionAvailableEventArgs> GetVersionEvent;
        public event EventHandler<UpdateProgressEventArgs> DownloadProgressEvent;

        public Updater(CredentialSettings credentialSettings, int processId)
        {
            ProcessId = processId;
            Settings = credentialSettings;
        }
        /// <summary>
        /// Both raisers invoke their event without a null check, so each event needs a subscriber
        /// before any method that raises it runs.
        /// </summary>
        protected void OnNewVersionEvent(VersionInfos info, Version currentVersion)
        { GetVersionEvent(this, new VersionAvailableEventArgs(info, currentVersion)); }
        protected void OnDownloadProgressEvent(double current, double total) { DownloadProgressEvent(this, new UpdateProgressEventArgs(current, total)); }
        public void ExecuteUpdate()
        {
            // int.MinValue means there is no process to close. Otherwise, the running process with
            // that id is asked to close its main window before the installer starts; Close only
            // releases this Process object's handle.
            if (ProcessId != int.MinValue)
            {
                var currentProcess = Process.GetProcesses().FirstOrDefault(x => x.Id == ProcessId);
                if (currentProcess != null)
                {
                    currentProcess.CloseMainWindow();
                    currentProcess.Close();
                }
            }

            // GetTempPath ends with a separator, so plain concatenation yields the path of the
            // file that DownloadFiles saved.
            Process.Start(TempFolder + InstallerFile);
        }
        public void CheckForNewAppVersion(Version currentVersion)
        {
            VersionInfos = GetAppVersionFile();
            OnNewVersionEvent(VersionInfos, currentVersion);
        }
    }
}
