/*
 * Holds device settings built from six text fields. Version and mode are kept as text and the unit
 * is parsed as a Unit name. The two filters and the battery each take the first run of digits in
 * their field, and Battery maps that level code to a percentage.
 */
using System;
using System.Globalization;

namespace PrisaRo.IO.Mark10.Messages
{
    public class SettingList
    {
        public string Version { get; private set; }
        public Unit Unit { get; private set; }
        public string Mode { get; private set; }
        public int DigitalReadingFilter { get; private set; }
        public int DigitalDisplayFilter { get; private set; }
        private readonly int _battery;
        /// <summary>
        /// Maps the level code to a percentage: 0 gives 100, and each step up loses 25, so 3 gives
        /// 25. Any other code, including 4 or more, gives 0.
        /// </summary>
        public int Battery
        {
            get
            {
                switch (_battery)
                {
                    case 0:
                        return 100;
                    case 1:
                        return 75;
                    case 2:
                        return 50;
                    case 3:
                        return 25;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Every argument must be non-null and non-empty; otherwise ArgumentNullException is thrown
        /// naming it, even when the string is only empty.
        /// </summary>
        public SettingList(string version, string unit, string mode, string digitalReadingFilter,
            string digitalDisplayFilter, string battery)
        {
            if (string.IsNullOrEmpty(version))
            {
                throw new ArgumentNullException("version");
            }
            if (string.IsNullOrEmpty(unit))
            {
                throw new ArgumentNullException("unit");
            }
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }
            if (string.IsNullOrEmpty(digitalReadingFilter))
            {
                throw new ArgumentNullException("digitalReadingFilter");
            }
            if (string.IsNullOrEmpty(digitalDisplayFilter))
            {
                throw new ArgumentNullException("digitalDisplayFilter");
            }
            if (string.IsNullOrEmpty(battery))
            {
                throw new ArgumentNullException("battery");
            }

            Version = version;
            // Uppercases the text with the current culture and parses it as a Unit name; text that
            // matches no member throws ArgumentException.
            Unit = (Unit)Enum.Parse(typeof(Unit), unit.ToUpper());
            Mode = mode;
            // Keeps only the first run of digits, so "F8" or "8 avg" give 8 and a minus sign is
            // lost. A field without digits gives an empty match, and int.Parse then throws
            // FormatException.
            DigitalDisplayFilter = int.Parse(System.Text.RegularExpressions.Regex.Match(digitalDisplayFilter, @"\d+").Value, 
                                                                                        CultureInfo.InvariantCulture);
            DigitalReadingFilter = int.Parse(System.Text.RegularExpressions.Regex.Match(digitalReadingFilter, @"\d+").Value, 
                                                                                        CultureInfo.InvariantCulture);
            // A battery field such as "B2" gives code 2, which Battery reports as 50.
            _battery = int.Parse(System.Text.RegularExpressions.Regex.Match(battery, @"\d+").Value, 
                                                                            CultureInfo.InvariantCulture);
        }
    }
}
