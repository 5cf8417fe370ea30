/*
 * Code-behind for the settings dialog. The constructor fills the combo boxes (languages from
 * Cultures subfolders, decimal separators, baud rates, model types) and builds the telegram
 * template buttons, so that LoadSettings, run on Loaded, can select stored values among existing
 * items. Editing the telegram text reparses it into _telegramm and renders a preview with two
 * random forces. CheckEntries sets _canSave, which gates SaveCommand and decides whether Abort
 * asks before closing. SaveSettings copies every control back into
 * App.Instance.AppSettings.Settings and saves.
 */
using PrisaRo.IO.Mark10;
using EasyConnect.Gui.MVVM;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using EasyConnect.Common;
using static PrisaRo.IO.PrisaRoEnumHelper;
using FriendlyPortName = PrisaRo.IO.FriendlyPortName;
using ModelType = EasyConnect.Common.ModelType;

namespace EasyConnect.Gui
{
    public partial class SettingsWindow : BaseWindow
    {
        //
        //   Attribute
        //
        private bool _canSave;
        /// <summary>
        /// Read by LoadSettings and RefreshComPorts to preselect the stored language, port, baud
        /// rate and model type.
        /// </summary>
        private readonly GuiSettings _currentSettings;
        private List<FriendlyPortName> _portList = new List<FriendlyPortName>();
        /// <summary>
        /// Replaced by ShowPreview on every text or separator change; SaveSettings stores whatever
        /// it holds at that moment.
        /// </summary>
        private List<string> _telegramm = new List<string>();

        //
        //   Commands
        //
        public RelayCommand SaveCommand
        {
            // A new command is built on each get; canExecute reads _canSave, which starts false
            // and changes only when CheckEntries runs.
            get
            {
                return new RelayCommand(
                    execute =>
                    {
                        Save();
                    },
                    canExecute =>
                    {
                        return _canSave;
                    });
            }
        }

        public RelayCommand AbortCommand
        {
            get
            {
                return new RelayCommand(
                    execute =>
                    {
                        Abort();
                    },
                    canExecute =>
                    {
                        return true;
                    });
            }
        }

        //
        //   Constructor
        //
        public SettingsWindow(MainWindow parent)
            : base(parent)
        {
            InitializeComponent();
            // Lets the window's bindings reach SaveCommand and AbortCommand on this instance.
            DataContext = this;
            LoadButtons();

            // Must be set before RefreshComPorts below, which reads ComPort from it to preselect a
            // port.
            _currentSettings = App.Instance.AppSettings.Settings;

            //Tooltip für AutoStart setzen
            var appName = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;
            var username = Environment.UserName;
            var computerName = Environment.MachineName;
            // The tooltip resource is a format string taking the product name, user name and
            // machine name as arguments 0, 1 and 2.
            SettingsWindowToggleSwitch_AutoStart.ToolTip =
                string.Format(FindResource("SettingsWindowToggleToolTip_AutoStart").ToString(), appName, username,
                    computerName);

            RefreshComPorts();

            LoadLangsFromDirectory(App.Instance.CurrentDirectory);
            ComboBox_NumberDecimalSeparator.Items.Add(",");
            ComboBox_NumberDecimalSeparator.Items.Add(".");
            ComboBox_NumberDecimalSeparator.Items.Add(GuiSettings.DefaultSeparator);
            // Index 2 is the DefaultSeparator entry; SaveSettings and ShowPreview turn it into the
            // current culture's separator, and LoadSettings later selects the stored value
            // instead.
            ComboBox_NumberDecimalSeparator.SelectedIndex = 2;

            foreach (BaudRate template in Enum.GetValues(typeof(BaudRate)))
            {
                // Items are the numeric baud values, so SaveSettings can unbox SelectedItem as int
                // and LoadSettings matches by number.
                SettingsWindowComboBox_BaudRate.Items.Add((int)template);
            }

            foreach (ModelType modelType in Enum.GetValues(typeof(ModelType)))
            {
                // The combo holds localizing resource strings rather than enum values;
                // SaveSettings maps the selection back by comparing it with each ModelType's
                // string.
                SettingsWindowComboBox_ModelType.Items.Add(modelType.GetAttribute<EnumLocalizerAttribute>().LocalizingResource);
            }
            SettingsWindowComboBox_ModelType.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds one button per EndChar to CommandButtonGrid: value templates go in row 0, variables
        /// in row 1 and commands in row 2. Each row has its own column counter, so the second
        /// command lands in column 1; an EndChar with none of the three flags stays at the grid's
        /// default row 0, column 0.
        /// </summary>
        private void LoadButtons()
        {
            int commandX = 0;
            int variableX = 0;
            int valueX = 0;

            foreach (EndChar endchar in Enum.GetValues(typeof(EndChar)))
            {
                Button btn = new Button()
                {
                    Content = endchar.ToEndCharString(),
                    Margin = (Thickness)FindResource("Margin_lt"),
                };
                // Clicking appends the button's label to the telegram text box.
                btn.Click += SettingsWindowButton_Template_Click;

                if (endchar.GetAttribute<EndCharAttribute>().IsCommand == true)
                {
                    btn.SetValue(Grid.RowProperty, 2);
                    btn.SetValue(Grid.ColumnProperty, commandX);
                    commandX++;
                }
                else if (endchar.GetAttribute<EndCharAttribute>().IsVariabel == true)
                {
                    btn.SetValue(Grid.RowProperty, 1);
                    btn.SetValue(Grid.ColumnProperty, variableX);
                    variableX++;
                }
                else if (endchar.GetAttribute<EndCharAttribute>().IsValue == true)
                {
                    btn.SetValue(Grid.RowProperty, 0);
                    btn.SetValue(Grid.ColumnProperty, valueX);
                    valueX++;
                }

                CommandButtonGrid.Children.Add(btn);
            }
        }

        private void LoadSettings()
        {
            SettingsWindowToggleSwitch_AutoConnect.IsOn = _currentSettings.AutoConnect;
            SettingsWindowToggleSwitch_AutoStart.IsOn = _currentSettings.AutoStart;
            SettingsWindowRadioButton_SetZero.IsChecked = _currentSettings.SetZero;
            SettingsWindowRadioButton_ClearPeak.IsChecked = _currentSettings.ClearPeak;
            // The stored hotkey is a token array; it is shown in the joined form, e.g.
            // "Ctrl+Shift+F5".
            HotKey hotkey = new HotKey(_currentSettings.HotKey);
            SettingsWindowTextBox_Hotkey.Text = hotkey.ToString();
            ComboBox_NumberDecimalSeparator.SelectedValue = _currentSettings.DecimalSeparator;

            #region Select Item of GuiComboBoxes & Textboxes

            try
            {
                // First throws when no language name matches, and the catch falls back to the
                // first listed language.
                SettingsWindowComboBox_Language.SelectedItem = SettingsWindowComboBox_Language.Items.Cast<LanguageGuiType>().First(x => x.Name == _currentSettings.Language);
            }
            catch
            {
                SettingsWindowComboBox_Language.SelectedIndex = 0;
            }

            try
            {
                // If the stored port or baud rate is not listed, the combo stays unselected and
                // CheckEntries keeps saving disabled.
                SettingsWindowComboBox_SensorPort.SelectedItem = SettingsWindowComboBox_SensorPort.Items.Cast<FriendlyPortName>().First(x => x.PortNumber == _currentSettings.ComPort);
            }
            catch { }

            try
            {
                SettingsWindowComboBox_BaudRate.SelectedItem = SettingsWindowComboBox_BaudRate.Items.Cast<int>().First(x => x == _currentSettings.BaudRate);
            }
            catch { }

            try
            {
                SettingsWindowComboBox_ModelType.SelectedItem = SettingsWindowComboBox_ModelType.Items.Cast<string>().First(x => x == _currentSettings.ModelType.GetAttribute<EnumLocalizerAttribute>().LocalizingResource);
            }
            catch
            {
                SettingsWindowComboBox_ModelType.SelectedIndex = 0;
            }

            try
            {
                // Tokens are joined with " + ", e.g. ["A", "B"] becomes "A + B". Setting Text
                // fires TextChanged, so ShowPreview reparses _telegramm from this text; the empty
                // catch covers a null Telegramm.
                _telegramm = _currentSettings.Telegramm.ToList();
                string telegrammString = string.Empty;

                for (int i = 0; i < _telegramm.Count; i++)
                {
                    telegrammString += _telegramm[i];

                    if (i + 1 != _telegramm.Count)
                    {
                        telegrammString += " + ";
                    }
                }

                SettingsWindowTextBox_EndLineChars.Text = telegrammString;
            }
            catch (Exception)
            {
            }
            #endregion
        }

        /// <summary>
        /// Reads SelectedItem of the port, baud and language combos without null checks. Save runs
        /// only when the command's canExecute saw _canSave true, and Abort calls it only after
        /// CheckEntries returned true.
        /// </summary>
        private void SaveSettings()
        {
            //Save GUI Settings
            App.Instance.AppSettings.Settings.ComPort = (SettingsWindowComboBox_SensorPort.SelectedItem as FriendlyPortName).PortNumber;
            App.Instance.AppSettings.Settings.BaudRate = (int)SettingsWindowComboBox_BaudRate.SelectedItem;
            App.Instance.AppSettings.Settings.Language = (SettingsWindowComboBox_Language.SelectedItem as LanguageGuiType).Name;
            
            // If no model type string matches, the previously stored ModelType is left unchanged.
            foreach (ModelType modelType in Enum.GetValues(typeof(ModelType)))
            {
                if (SettingsWindowComboBox_ModelType.SelectedItem as string == modelType.GetAttribute<EnumLocalizerAttribute>().LocalizingResource)
                {
                    App.Instance.AppSettings.Settings.ModelType = modelType;
                    break;
                }
            }

            // Reparses the displayed hotkey text so the token array form is what gets stored.
            App.Instance.AppSettings.Settings.HotKey = new HotKey(SettingsWindowTextBox_Hotkey.Text).Keys();
            App.Instance.AppSettings.Settings.AutoConnect = SettingsWindowToggleSwitch_AutoConnect.IsOn;
            App.Instance.AppSettings.Settings.AutoStart = SettingsWindowToggleSwitch_AutoStart.IsOn;
            App.Instance.AppSettings.Settings.ClearPeak = (bool)SettingsWindowRadioButton_ClearPeak.IsChecked;

            var sep = (string)ComboBox_NumberDecimalSeparator.SelectedValue;
            // The default entry is resolved at save time, e.g. to "," under a German culture, so
            // the stored value is always a concrete separator.
            if (sep == GuiSettings.DefaultSeparator)
            {
                sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
            App.Instance.AppSettings.Settings.DecimalSeparator = sep;
            App.Instance.AppSettings.Settings.SetZero = (bool)SettingsWindowRadioButton_SetZero.IsChecked;
            // Stores the tokens last parsed by ShowPreview, not a fresh parse of the text box.
            App.Instance.AppSettings.Settings.Telegramm = _telegramm.ToArray();
            App.Instance.AppSettings.Save();
        }

        private void Save()
        {
            SaveSettings();
            this.Close();
        }

        /// <summary>
        /// With incomplete entries the window closes without asking. Otherwise a three-button
        /// dialog appears: Yes saves and closes, No closes, and the auxiliary Abort button matches
        /// no case, so the window stays open.
        /// </summary>
        private async void Abort()
        {
            if (!CheckEntries())
            {
                this.Close();
                return;
            }
            string message = (string)FindResource("SettingsWindowMsg_SaveSettings");
            string title = (string)FindResource("SettingsWindowCap_SaveSettings");

            MetroDialogSettings dialog = new MetroDialogSettings
            {
                AffirmativeButtonText = (string)FindResource("Application_MetroDialogButton_Yes"),
                NegativeButtonText = (string)FindResource("Application_MetroDialogButton_No"),
                FirstAuxiliaryButtonText = (string)FindResource("Application_MetroDialogButton_Abort"),
            };

            MessageDialogResult decide = await ShowMessageBoxAsync(title, message, MessageDialogStyle.AffirmativeAndNegativeAndSingleAuxiliary, dialog);

            switch (decide)
            {
                case MessageDialogResult.Negative:
                    this.Close();
                    break;

                case MessageDialogResult.Affirmative:
                    SaveSettings();
                    this.Close();
                    break;
            }
        }

        private void LoadLangsFromDirectory(string directory)
        {
            try
            {
                // Only subfolders named like "de-DE" match the "??-??" pattern, and their last
                // five characters become the culture name. A missing Cultures folder raises an
                // IOException subclass, which leaves the list empty.
                foreach (string subdir in Directory.GetDirectories(Path.Combine(directory, "Cultures"), "??-??"))
                {
                    SettingsWindowComboBox_Language.Items.Add(new LanguageGuiType(subdir.Substring(subdir.Length - 5)));
                }
            }
            catch (IOException)
            {
            }
        }

        private void SettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after the constructor has filled every combo, so selecting stored values can
            // find matches.
            LoadSettings();
        }

        private void SettingsWindowComboBox_SensorPort_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            RefreshComPorts();
        }

        private bool CheckEntries()
        {
            bool check = true;
            // Any combo with SelectedIndex -1 blocks saving; the model type is not checked because
            // it always falls back to index 0.
            if (SettingsWindowComboBox_SensorPort.SelectedIndex == -1) { check = false; }
            if (SettingsWindowComboBox_BaudRate.SelectedIndex == -1) { check = false; }
            if (SettingsWindowComboBox_Language.SelectedIndex == -1) { check = false; }

            _canSave = check;
            return check;
        }

        private void SettingsWindowComboBox_SensorPort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckEntries();
        }

        private void SettingsWindowComboBox_BaudRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckEntries();
        }

        private void SettingsWindowTextBox_EndLineChars_TextChanged(object sender, TextChangedEventArgs e)
        {
            ShowPreview();
        }

        private void ShowPreview()
        {
            var text = SettingsWindowTextBox_EndLineChars.Text;
            var separator = ComboBox_NumberDecimalSeparator.SelectedValue as string;
            if (separator == GuiSettings.DefaultSeparator)
            {
                separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
            // The token list is rebuilt from the text each time, so _telegramm always mirrors what
            // was last typed.
            _telegramm = GetStringList(text);

            //Generate working random weights
            Random rnd = new System.Random();
            // Next(-2000, 2000) yields -2000 to 1999, so values span -20.00 to 19.99 N, e.g. 1234
            // gives 12.34.
            var firstRandomValue = (double)(rnd.Next(-2000, 2000)) / 100;
            var secondRandomValue = (double)(rnd.Next(-2000, 2000)) / 100;

            // The telegram is rendered twice with different values so the preview shows how
            // consecutive readings follow each other.
            SettingsWindowTextBox_LineCharsExample.Text = GenerateChars(_telegramm, new PrisaRo.IO.MeasurValue(firstRandomValue, PrisaRo.IO.Unit.N), separator) + GenerateChars(_telegramm, new PrisaRo.IO.MeasurValue(secondRandomValue, PrisaRo.IO.Unit.N), separator);
        }

        /// <summary>
        /// Splits on '+' and trims each token. A token equal to a variable EndChar's template
        /// string is cut so it starts at its first '['; other tokens pass through unchanged.
        /// </summary>
        private static List<string> GetStringList(string text)
        {
            string[] stringArray = text.Split('+');

            for (int i = 0; i < stringArray.Length; i++)
            {
                stringArray[i] = stringArray[i].Trim();

                foreach (EndChar endchar in Enum.GetValues(typeof(EndChar)))
                {
                    if (stringArray[i] == endchar.ToEndCharString())
                    {
                        if (endchar.GetAttribute<EndCharAttribute>().IsVariabel == true)
                        {
                            int indexStart = stringArray[i].IndexOf("[");
                            stringArray[i] = stringArray[i].Remove(0, indexStart);

                            int indexEnd = stringArray[i].IndexOf("]") + 1;
                            int lengthToRemove = stringArray[i].Length - indexEnd;

                            if (lengthToRemove < 0)
                            {
                                if (indexEnd <= stringArray[i].Length-1)
                                {
                                    stringArray[i] = stringArray[i].Remove(indexEnd, lengthToRemove - 1);
                                }
                            }
                        }
                    }
                }
            }

            return stringArray.ToList();
        }

        /// <summary>
        /// Walks the tokens in order and appends the matching output. VALUE yields the number, UNIT
        /// the localized unit, DATETIME the current time in the current culture, TAB char 9 and
        /// ENTER char 13. A bracketed token is emitted without its brackets, e.g. "[abc]" gives
        /// "abc", and any other token is dropped.
        /// </summary>
        public static string GenerateChars(List<string> list, PrisaRo.IO.MeasurValue value, string separator)
        {
            string data = string.Empty;

            foreach (string str in list)
            {
                if (str == EndChar.VALUE.ToEndCharString())
                {
                    // Takes the part of the value's string before its first space and swaps '.'
                    // for the chosen separator; it relies on that string containing a space.
                    var pre = value.ToString().Substring(0, value.ToString().IndexOf(' '));
                    data += pre.Replace(".", separator);
                }
                else if (str == EndChar.UNIT.ToEndCharString())
                {
                    data += value.Unit.GetAttribute<PrisaRo.IO.UnitEnumAttribute>().LocalizedUnit;
                }
                else if (str == EndChar.DATETIME.ToEndCharString())
                {
                    data += DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (str == EndChar.TAB.ToEndCharString())
                {
                    data += Convert.ToChar(9).ToString();
                }
                else if (str == EndChar.ENTER.ToEndCharString())
                {
                    data += Convert.ToChar(13).ToString();
                }
                else if (str.Contains("[") && str.Contains("]"))
                {
                    data += str.Replace("[", "").Replace("]", "");
                }
            }

            return data;
        }

        private void SettingsWindowButton_RefreshComPort_Click(object sender, RoutedEventArgs e)
        {
            RefreshComPorts();
        }

        private void RefreshComPorts()
        {
            // Rebuilds the port list from the system's current ports, then reselects the stored
            // port if it is still present.
            _portList = new List<FriendlyPortName>(PrisaRo.IO.GetFriendlyPortName.Ports());
            SettingsWindowComboBox_SensorPort.ItemsSource = _portList;
            try
            {
                SettingsWindowComboBox_SensorPort.SelectedItem = SettingsWindowComboBox_SensorPort.Items.Cast<FriendlyPortName>().First(x => x.PortNumber == _currentSettings.ComPort);
            }
            catch { }
        }

        private void SettingsWindowComboBox_Language_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox comboBox)
            {
                var selectedLanguage = comboBox.SelectedItem as LanguageGuiType;
                // The language switch takes effect as soon as it is selected, before any save.
                App.Instance.SwitchLanguage(selectedLanguage.Name);
            }
        }

        /// <summary>
        /// Appends the clicked template, inserting " + " unless the text already ends in a space or
        /// '+', e.g. "A" then B gives "A + B". If the result contains "TEXT" in any case, its first
        /// occurrence is selected and focused so the user can type over it.
        /// </summary>
        private void SettingsWindowButton_Template_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                string content = (string)btn.Content;
                string text = SettingsWindowTextBox_EndLineChars.Text;
                if (text != string.Empty)
                {
                    if (text[text.Length - 1] == ' ' || text[text.Length - 1] == '+')
                    {
                        text = text + content;
                    }
                    else
                    {
                        text = text + " + " + content;
                    }

                    SettingsWindowTextBox_EndLineChars.Text = text;
                }
                else
                {
                    text = content;
                    SettingsWindowTextBox_EndLineChars.Text = text;
                }

                if (text.ToUpper().Contains("TEXT"))
                {
                    var index = text.IndexOf("TEXT", StringComparison.OrdinalIgnoreCase);
                    SettingsWindowTextBox_EndLineChars.SelectionStart = index;
                    SettingsWindowTextBox_EndLineChars.SelectionLength = "TEXT".Length;
                    SettingsWindowTextBox_EndLineChars.Focus();
                }
            }
        }

        private void ComboBox_NumberDecimalSeparator_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A separator change affects the VALUE output, so the preview is regenerated.
            ShowPreview();
        }
    }
}
