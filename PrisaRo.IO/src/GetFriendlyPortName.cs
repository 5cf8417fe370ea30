/*
 * Lists the machine's serial ports through WMI as port/caption pairs, sorted by port number. Ports
 * first reads every Plug and Play entity of the serial-port class and cuts the port name out of
 * its caption. SearchForBluetoothComDevices then scans that class again and resolves Bluetooth
 * device names from the registry through GetBluetoothRegistryName. Ports overwrites the matching
 * captions with those names. FriendlyPortName supplies the numeric ordering that both sorts use.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;


namespace PrisaRo.IO
{
    public static class GetFriendlyPortName
    {
        public static Collection<FriendlyPortName> Ports()
        {
            using (var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\""))
            {
                var ports = new List<FriendlyPortName>();

                foreach (var queryObj in searcher.Get().Cast<ManagementBaseObject>().ToArray())
                {
                    var name = queryObj["Caption"].ToString();
                    // The port name is the text between the last "(" and the last ")". For
                    // example, "USB Serial Device (COM3)" gives lBracket 19 and rBracket 23, so
                    // the substring is "COM3".
                    var lBracket = name.LastIndexOf("(") + 1;
                    var rBracket = name.LastIndexOf(")");
                    // A caption without parentheses names no port and is skipped.
                    if (rBracket < lBracket)
                        continue;
                    var port = name.Substring(lBracket, rBracket - lBracket);

                    ports.Add(new FriendlyPortName(port, name));
                }
                // Any exception in the Bluetooth pass is swallowed, so the list is still returned
                // with whatever captions were renamed up to that point.
                try
                {
                    foreach (var p in SearchForBluetoothComDevices())
                    {
                        // Only entries that found a name replace the caption, giving for example
                        // "My Headset (COM5)". Entries with an empty caption leave the WMI caption
                        // as it is.
                        if (!string.IsNullOrEmpty(p.Caption))
                            ports.Find(x => x.PortNumber == p.PortNumber).SetCaption(string.Format("{0} ({1})", p.Caption, p.PortNumber));
                    }
                }
                catch (Exception)
                {

                }
                // Sorting uses FriendlyPortName.CompareTo, so COM3 comes before COM10.
                ports.Sort();
                return new Collection<FriendlyPortName>(ports);
            }
        }

        /// <summary>
        /// Produces entries only for serial-class entities whose DeviceID splits into one field or
        /// into five or more '&amp;' fields. Two to four fields add nothing.
        /// </summary>
        private static List<FriendlyPortName> SearchForBluetoothComDevices()
        {
            var regex = new Regex(@"(COM\d+)");
            var outgoingPortNumber = new List<FriendlyPortName>();

            using (var sr = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity"))
            {
                foreach (ManagementObject queryObj in sr.Get())
                {
                    var name = queryObj["Name"] as string;
                    var classGuid = queryObj["ClassGuid"] as string;
                    var deviceId = queryObj["DeviceID"] as string;


                    const string serialPort = "{4d36e978-e325-11ce-bfc1-08002be10318}"; //Class of SerialPort/Modems/Virtual Serial Port.

                    if (!string.IsNullOrEmpty(classGuid) && (!string.IsNullOrEmpty(deviceId))
                                                         && string.Equals(classGuid, serialPort, StringComparison.Ordinal))
                    {
                        // The number of '&'-separated DeviceID fields decides the handling. A
                        // single field only yields the COM name from the entity's Name, with an
                        // empty caption.
                        var addressSplit = deviceId.Split('&');

                        // for Hardware ID => ACPI\BTH0001\1_0 -> SplitCount = 1
                        if (addressSplit.Length == 1)
                        {
                            var match = regex.Match(name);
                            if (match.Success)
                            {
                                var portNum = match.Groups[1].ToString();
                                outgoingPortNumber.Add(new FriendlyPortName(portNum, string.Empty));
                            }
                        }

                        // for Hardware ID => BTH\MS_BTHBRB&LID_064C2700 -> SplitCount = 4
                        else if (addressSplit.Length >= 5)
                        {
                            // The fifth field, up to its first underscore, is read as the
                            // hexadecimal device address. For example, "AABBCCDDEEFF_C00000000"
                            // gives "AABBCCDDEEFF".
                            var sAddress = addressSplit[4].Split('_')[0];
                            var match = regex.Match(name);
                            var portNum = "";

                            // If Name holds no COM number, portNum stays empty and the entry
                            // matches no port in Ports.
                            if (match.Success)
                                portNum = match.Groups[1].ToString();

                            try
                            {
                                // A zero address adds no entry, and neither does an address with
                                // no registry name. Text that does not parse as 64-bit hex falls
                                // into the catch, which adds the port with an empty caption.
                                if (Convert.ToUInt64(sAddress, 16) > 0)
                                {
                                    var bluetoothName = GetBluetoothRegistryName(sAddress);
                                    if(!string.IsNullOrEmpty(bluetoothName))
                                        outgoingPortNumber.Add(new FriendlyPortName(portNum, bluetoothName));
                                }
                            }
                            catch
                            {
                                outgoingPortNumber.Add(new FriendlyPortName(portNum, string.Empty));
                            }
                        }
                    }
                }
            }
            outgoingPortNumber.Sort();

            return outgoingPortNumber;

        }

        /// <summary>
        /// Reads the Name value stored for the device address under the Bluetooth port registry key
        /// and returns it as text. Returns an empty string when the key is absent or the value is
        /// not binary.
        /// </summary>
        private static string GetBluetoothRegistryName(string address)
        {
            var bluetoothName = string.Empty;
            const string baseRegistryKey = @"SYSTEM\CurrentControlSet\Services\BTHPORT\Parameters\Devices";
            var txtKey = string.Format(@"{0}\{1}", baseRegistryKey, address);

            using (var rk = Registry.LocalMachine.OpenSubKey(txtKey))
            {
                if (rk != null)
                {
                    var rkValue = rk.GetValue("Name");
                    if (rkValue is byte[])
                    {
                        var nameByArray = rkValue as byte[];
                        bluetoothName = Encoding.ASCII.GetString(nameByArray);
                        // The bytes are decoded as ASCII, and every character other than letters,
                        // digits, space, period, semicolon, comma, underscore and hyphen is
                        // removed. This also strips trailing NUL padding.
                        bluetoothName = Regex.Replace(bluetoothName, @"[^0-9a-zA-Z .;.,_-]", string.Empty);
                    }
                }
            }

            return bluetoothName;
        }



    }
    /// <summary>
    /// Pairs a port name with a display caption. Only the caption can change after construction,
    /// through SetCaption within this assembly; callers may set IsSelected freely.
    /// </summary>
    public class FriendlyPortName : IComparable<FriendlyPortName>
    {
        public string PortNumber { get; }
        public string Caption { get; private set; }
        public bool IsSelected { get; set; }

        public FriendlyPortName(string port, string caption)
        {
            PortNumber = port;
            Caption = caption;
        }


        /// <summary>
        /// Orders by the first run of digits in PortNumber, so "COM10" (10) sorts after "COM3" (3),
        /// unlike a plain string sort. A null other compares as equal.
        /// </summary>
        public int CompareTo(FriendlyPortName other)
        {
            if (other == null)
                return 0;

            var n1 = ExtractNumber(PortNumber);
            var n2 = ExtractNumber(other.PortNumber);

            return n1.CompareTo(n2);
        }

        internal void SetCaption(string caption)
        {
            Caption = caption;
        }

        public override string ToString()
        {
            return $"{PortNumber}-{Caption}";
        }
        /// <summary>
        /// Returns 0 when the text has no digits or the digits overflow int, so such names compare
        /// equal to COM0.
        /// </summary>
        private static int ExtractNumber(string text)
        {
            var match = Regex.Match(text, @"(\d+)");

            if (match == null) return 0;

            if (!int.TryParse(match.Value, out var val)) return 0;

            return val;

        }
    }

}
