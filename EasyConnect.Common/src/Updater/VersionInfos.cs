/*
 * Data contract of Version.xml as read by DataContractSerializer. LatestVersion and
 * MinimalRequired must be text that Version.Parse accepts, since VersionAvailableEventArgs
 * compares them with the running version.
 */
using System.Runtime.Serialization;

namespace EasyConnect.Common.Updater
{
    [DataContract(Name = "VersionInfos")]
    public class VersionInfos
    {
        [DataMember(Name = "LatestVersion")]
        public string LatestVersion { get; set; }
        [DataMember(Name = "MinimalRequired")]
        public string MinimalRequired { get; set; }
        [DataMember(Name = "ProductName")]
        public string ProductName { get; set; }
        [DataMember(Name = "VersionNotes")]
        public string VersionNotes { get; set; }
        [DataMember(Name = "MinimalRequiredNotes")]
        public string MinimalRequiredNotes { get; set; }
    }
}
