/*
 * Message for replies starting with "V". Accept obtains a SettingList from the packet by
 * reflection, and ToString shows the version, mode, unit and battery percentage under German
 * labels.
 */
namespace PrisaRo.IO.Mark10.Messages
{
    [Accepts("V")]
    public class Settings : Message
    {
        public SettingList SettingsList { get; private set; }

        public override void Accept(Paket paket)
        {
            var function = typeof(GaugePaket).GetMethod("GetSettingsList");
            SettingsList = (SettingList)function.Invoke(paket, null);
        }

        public override string ToString()
        {
            return
                string.Format(
                    "Version: {0}, Modus: {1}, Einheit: {2}, Batterie: {3}%", SettingsList.Version,
                    SettingsList.Mode, PrisaRoEnumHelper.UnitToString(SettingsList.Unit), SettingsList.Battery);
        }
    }
}
