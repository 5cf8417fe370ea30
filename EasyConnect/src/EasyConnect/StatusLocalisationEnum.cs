using System;

namespace EasyConnect
{
    /// <summary>
    /// A class for convert a enum value in a localization string.
    /// </summary>
    /// <remarks>
    /// Can be reused in other enums
    /// </remarks>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StatusLocalisationEnum : Attribute
    {
        /// <summary>
        /// The value of the localization string.
        /// </summary>
        public string LocString { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusLocalisationEnum"/> class.
        /// </summary>
        public StatusLocalisationEnum(string LocString)
        {
            this.LocString = LocString;
        }
    }

    /// <summary>
    /// Each member names its localisation key through StatusLocalisationEnum, so a new status needs
    /// a new attribute and matching locale entry.
    /// </summary>
    public enum TestRunnerStatus
    {
        /// <summary>
        /// The application is connected to the gauge.
        /// </summary>
        [StatusLocalisationEnum(nameof(Locales.Locales.ApplicationStatus_Connected))]
        Connected,

        /// <summary>
        /// The application is disconnected from the gauge.
        /// </summary>
        [StatusLocalisationEnum(nameof(Locales.Locales.ApplicationStatus_Disconnected))]
        Disconnected,

        /// <summary>
        /// Timeout After Connection.
        /// </summary>
        [StatusLocalisationEnum(nameof(Locales.Locales.ApplicationStatus_Timeout))]
        TimeoutError
    }

}
