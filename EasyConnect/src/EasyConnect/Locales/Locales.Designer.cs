namespace EasyConnect.Locales
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the strings of Locales.resx, in the culture of the UI thread
    /// unless Culture is set.
    /// </summary>
    public class Locales
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Gets the resource manager of Locales.resx.
        /// </summary>
        public static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("EasyConnect.Locales.Locales", typeof(Locales).Assembly));

        /// <summary>
        /// Gets or sets the culture of the strings; null means the UI thread's culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Gets the text for a connected gauge.
        /// </summary>
        public static string ApplicationStatus_Connected => ResourceManager.GetString(nameof(ApplicationStatus_Connected), Culture);

        /// <summary>
        /// Gets the text for a disconnected gauge.
        /// </summary>
        public static string ApplicationStatus_Disconnected => ResourceManager.GetString(nameof(ApplicationStatus_Disconnected), Culture);

        /// <summary>
        /// Gets the text for a gauge that does not answer in time.
        /// </summary>
        public static string ApplicationStatus_Timeout => ResourceManager.GetString(nameof(ApplicationStatus_Timeout), Culture);
    }
}
