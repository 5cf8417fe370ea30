/*
 * Holds the updater's server address and login as read from the settings file. There, each value
 * is Base64 DES ciphertext, which UpdaterSettingsManager decrypts in place.
 */
using System.Runtime.Serialization;

namespace EasyConnect.Common.Updater
{
    [DataContract(Name = "UpdaterSettings")]
    public class CredentialSettings
    {
        [DataMember(Name = "UserName")] public string UserName = string.Empty;
        [DataMember(Name = "Password")] public string Password = string.Empty;
        [DataMember(Name = "Url")] public string Url = string.Empty;
    }
}
