/*
 * Fetches updates over WebDAV. The constructor points a client at the per-user EasyConnect folder
 * on the configured server. GetAppVersionFile reads Version.xml from that folder for the version
 * check. DownloadFiles copies an installer from the folder into the temp directory, where the base
 * class's ExecuteUpdate starts it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using WebDAVClient;
using WebDAVClient.Model;

namespace EasyConnect.Common.Updater
{
    public class DavUpdater : Updater, IUpdater
    {
        private readonly Client _client;
        private const string FilesBasePath = "/remote.php/dav/files/";
        private readonly NetworkCredential _credentials;

        public DavUpdater(CredentialSettings credentialSettings, int processId) : base(credentialSettings, processId)
        {
            _credentials = new NetworkCredential
            {
                UserName = credentialSettings.UserName,
                Password = credentialSettings.Password
            };
            // Example: user "u1" gives BasePath "/remote.php/dav/files/u1/EasyConnect", reached
            // over port 443.
            _client = new Client(_credentials)
            {
                Port = 443,
                Server = Settings.Url,
                BasePath = $"{FilesBasePath}{credentialSettings.UserName}/EasyConnect"
            };
        }

        public override void DownloadFiles()
        {
            OnDownloadProgressEvent(0, 1);
            // .Result blocks until the listing arrives; because nothing here catches it, a failure
            // surfaces as an AggregateException.
            var list = _client.List().Result.ToList();
            var file = "";
            // Any item whose name contains ".exe" matches, and the last match in listing order
            // wins. If nothing matches, the method returns without raising the final progress
            // event.
            foreach (var item in list)
            {
                if (item.DisplayName.Contains(".exe"))
                {
                    file = item.DisplayName;
                }
            }
            if (string.IsNullOrEmpty(file)) return;
            // Saved as setup.exe in the temp folder, which ExecuteUpdate opens as Setup.exe; the
            // two names meet because Windows file names ignore case.
            using (var fileStream = File.Create(Path.Combine(TempFolder, "setup.exe")))
            {
                using (var downloadStream = _client.Download(file).Result)
                {
                    downloadStream.CopyTo(fileStream);
                }
            }
            OnDownloadProgressEvent(1, 1);
        }

        protected override VersionInfos GetAppVersionFile()
        {
            try
            {
                using var stream = _client.Download(VersionFile).Result;
                return (VersionInfos)new DataContractSerializer(typeof(VersionInfos)).ReadObject(stream);
            }
            catch (Exception)
            {
                // Any download or parse failure is replaced by this message, so callers see
                // neither the exception type nor the underlying cause.
                throw new Exception("no Version Available!");
            }
        }
    }
}
