using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrisaRo.Gui.Theme
{
    public partial class WindowStyleResource : ResourceDictionary
    {
        #region ---------- Constructor ---------------------------------------
        /// <summary>
        /// These styles apply to every TextBox and PasswordBox that merges this dictionary. Their
        /// mouse handlers set Mouse.OverrideCursor, which holds for the whole application until
        /// MouseLeave clears it.
        /// </summary>
        public WindowStyleResource()
        {
            // Loads WindowStyleResource.xaml, whose EventSetters refer to the handlers below by
            // name.
            InitializeComponent();
        }
        #endregion

        #region ---------- GUI objects events --------------------------------

        #region ---------- Mouse Events --------------------------------------

        /// <summary>
        /// Change cursor if mouse over button- or textbox-control
        /// </summary>
        private void GuiObject_MouseEnter(object sender, EventArgs e)
        {
            // Change cursor
            Mouse.OverrideCursor = Cursors.IBeam;
        }

        /// <summary>
        /// Change cursor if mouse isn't over button- or textbox-control
        /// </summary>
        private void GuiObject_MouseLeave(object sender, EventArgs e)
        {
            // Change cursor
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region ---------- Button events -------------------------------------

        /// <summary>
        /// Print button name of ButtonHelp by click
        /// </summary>
        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            Button activButton = sender as Button;
            if (activButton != null)
            {
                // Reacts only to a button named exactly "ButtonHelp"; the output goes to the
                // console.
                if (activButton.Name == "ButtonHelp")
                {
                    Console.WriteLine(activButton.Name + " Click");
                }
            }
        }
        #endregion

        #region ---------- Focus events --------------------------------------

        /// <summary>
        /// Mark a PasswordBox input by got focus
        /// </summary>
        private void PasswordBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Exact type match, so a control derived from PasswordBox does not get its content
            // selected.
            if (sender.GetType() == typeof(PasswordBox))
            {
                PasswordBox passwordBox = sender as PasswordBox;
                // Selecting everything on focus makes the next typed input replace the whole
                // stored password.
                passwordBox?.SelectAll();
                passwordBox?.Focus();
            }
        }

        /// <summary>
        /// Mark a TextBox input by got focus
        /// </summary>
        private void TextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Selecting the whole text on focus makes the next typed input replace it.
            TextBox textBox = sender as TextBox;
            textBox?.SelectAll();
            textBox?.Focus();
        }
        #endregion
        #endregion
    }
}
