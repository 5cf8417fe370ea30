/*
 * Parses a hotkey from "+"-separated tokens into three modifier flags and one Keys value. It
 * writes the hotkey back out in two forms: a "Ctrl+Shift+Alt+Key" display string from ToString,
 * and a token array from Keys(). The settings window shows the display form and stores the array
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Forms;

namespace EasyConnect.Gui
{
    public class  HotKey
    {
        #region Consts

        public const int HOTKEY_ID = 9000;

        //Modifiers:
        public const uint MOD_NONE = 0x0000; //[NONE]
        /// <summary>
        /// The modifier values are bit flags that can be ORed together, e.g. MOD_ALT | MOD_CONTROL
        /// = 0x0003.
        /// </summary>
        public const uint MOD_ALT = 0x0001; //ALT
        public const uint MOD_CONTROL = 0x0002; //CTRL
        public const uint MOD_SHIFT = 0x0004; //SHIFT

        #endregion Consts

        #region Props

        public bool Ctrl { get; set; }

        public bool Shift { get; set; }

        public bool Alt { get; set; }

        public Keys Key { get; set; }

        #endregion Props

        #region C'Tors

        public HotKey(string[] s)
        {
            Extract(s);
        }

        public HotKey(string s)
        {
            Extract(s.Split('+'));
        }

        /// <summary>
        /// Null or empty tokens are skipped, and a token is tested for Ctrl, then Shift, then Alt
        /// with case-sensitive Contains. Any other token is parsed case-insensitively as a Keys
        /// name; tokens that fail to parse are dropped and the last one that parses wins, e.g.
        /// "Ctrl+Shift+f5" gives Ctrl, Shift and Key F5.
        /// </summary>
        private void Extract(string[] keys)
        {
            if (keys == null)
                return;

            foreach (string str in keys)
                if (!string.IsNullOrEmpty(str))
                    if (str.Contains("Ctrl"))
                        Ctrl = true;
                    else if (str.Contains("Shift"))
                        Shift = true;
                    else if (str.Contains("Alt"))
                        Alt = true;
                    else
                        try
                        {
                            Key = (Keys)Enum.Parse(typeof(Keys), str, true);
                        }
                        catch
                        {
                            // ignored
                        }
        }

        public HotKey()
        {
        }

        #endregion C'Tors

        public override string ToString()
        {
            // Modifiers always come out in Ctrl, Shift, Alt order whatever the input order; with
            // no key parsed, Key keeps its default Keys.None.
            return $"{(Ctrl ? "Ctrl+" : string.Empty)}{(Shift ? "Shift+" : string.Empty)}{(Alt ? "Alt+" : string.Empty)}{Key}";
        }

        public string[] Keys()
        {
            List<string> lst = new List<string>();

            if (Ctrl)
                lst.Add("Ctrl");
            if (Shift)
                lst.Add("Shift");
            if (Alt)
                lst.Add("Alt");

            // Only the key name is upper-cased; modifier tokens keep the exact casing that
            // Extract's case-sensitive checks look for.
            lst.Add(Key.ToString().ToUpper());

            return lst.ToArray();
        }
    }
}
