using System.Drawing;

namespace EasyConnect.Gui.Properties
{
    /// <summary>
    /// The tray icons, embedded in the assembly. Both are blank placeholders until real art is
    /// drawn.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Gets the tray icon for a connected gauge.
        /// </summary>
        internal static Icon TrayConnected => Load("TrayConnected.ico");

        /// <summary>
        /// Gets the tray icon for a disconnected gauge.
        /// </summary>
        internal static Icon TrayDisconnected => Load("TrayDisconnected.ico");

        private static Icon Load(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            {
                return new Icon(stream);
            }
        }
    }
}
