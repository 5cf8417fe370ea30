/*
 * Loads the updater credentials file and decrypts its three values in place with
 * UpdaterHelper.DecryptString.
 */
namespace EasyConnect.Common.Updater
{
    public class UpdaterSettingsManager
    {
        public UpdaterSettingsManager()
        {
        }

        public const string UpdaterSettingsFile = "UpdaterSettings.xml";

        public static CredentialSettings GetSettings(string path)
        {
            // Load returns null for a missing or unreadable file, in which case the next line
            // throws NullReferenceException.
            var productData = UpdaterHelper.Load<CredentialSettings>(path, true);
            productData.Url = UpdaterHelper.DecryptString(productData.Url);
            productData.Password = UpdaterHelper.DecryptString(productData.Password);
            productData.UserName = UpdaterHelper.DecryptString(productData.UserName);
            return productData;
        }
    }
}
