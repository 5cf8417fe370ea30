/*
 * The updater contract as Updater implements it: CheckForNewAppVersion fills VersionInfos and
 * raises GetVersionEvent, DownloadFiles reports through DownloadProgressEvent, and ExecuteUpdate
 * starts the installer.
 */
using System;

namespace EasyConnect.Common.Updater
{
    public interface IUpdater
    {
        VersionInfos VersionInfos { get; }
        event EventHandler<VersionAvailableEventArgs> GetVersionEvent;
        event EventHandler<UpdateProgressEventArgs> DownloadProgressEvent;
        void ExecuteUpdate();
        void DownloadFiles();
        void CheckForNewAppVersion(Version version);
    }
}
