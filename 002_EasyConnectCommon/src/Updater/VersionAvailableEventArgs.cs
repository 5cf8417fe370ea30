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
                var cur = Convert.ToInt32(Current.ToString().Replace(".", ""), CultureInfo.InvariantCulture);
                if (Convert.ToInt32(UpdateInfos.LatestVersion.Replace(".", ""), CultureInfo.InvariantCulture) > cur)
                    return true;
                return false;
            }
        }

        public bool FullFillMinimalVersion
        {
            get
            {
                var cur = Convert.ToInt32(UpdateInfos.MinimalRequired.Replace(".", ""), CultureInfo.InvariantCulture);
                if (Convert.ToInt32(Current.ToString().Replace(".", ""), CultureInfo.InvariantCulture) >= cur)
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
