/*
 * Pairs the downloaded version record with the running version and compares them on each property
 * read. The stored strings are parsed with Version.Parse, which throws on null or malformed text.
 */
using System;
using System.Globalization;

namespace EasyConnect.Common.Updater
{
    public class VersionAvailableEventArgs : EventArgs
    {
        public Version Current { get; }

        public bool IsUpdateAvailable
        {
            get
            {
                if (Version.Parse(UpdateInfos.LatestVersion) > Current)
                    return true;
                return false;
            }
        }

        public bool FullFillMinimalVersion
        {
            get
            {
                var minimal = Version.Parse(UpdateInfos.MinimalRequired);
                if (Current >= minimal)
                    return true;
              
                return false;
            }
        }

        public VersionInfos UpdateInfos { get; }


        public VersionAvailableEventArgs(VersionInfos info, Version current)
        {
            UpdateInfos = info;
            Current = current;
        }
    }
}
