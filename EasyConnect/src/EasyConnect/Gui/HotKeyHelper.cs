using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using F = System.Windows.Forms;

namespace EasyConnect.Gui
{
    /// <summary>
    /// Hotkey help class to get hotkey easy from Textbox
    /// </summary>
    public class HotKeyHelper
    {
        #region ---------- Fields --------------------------------------------

        /// <summary>
        /// Modifier keys alone never form a hotkey. Their state is read from Keyboard.Modifiers
        /// when the main key is pressed.
        /// </summary>
        private static HashSet<Key> _ignoredKey = new HashSet<Key>
        {
            Key.LeftAlt, Key.RightAlt,
            Key.LeftCtrl, Key.RightCtrl,
            Key.LeftShift, Key.RightShift,
            Key.RWin, Key.LWin
        };

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsHotKeyEditorProperty =
            DependencyProperty.RegisterAttached(
                "IsHotKeyEditor",
                typeof(bool),
                typeof(TextBox),
                new UIPropertyMetadata(false, OnIsHotKeyEditorChanged));
        #endregion
        #region ---------- Get-/Set-Methods ----------------------------------

        /// <summary>
        /// Set if it is a hotkey editor
        /// </summary>
        /// <param name="element">Target UI element</param>
        /// <param name="value">Value of hotkey editor</param>
        public static void SetIsHotKeyEditor(UIElement element, bool value)
        {
            element.SetValue(IsHotKeyEditorProperty, value);
        }

        /// <summary>
        /// Returns if the element is a hotkeyeditor
        /// </summary>
        /// <param name="element">Target UI element</param>
        /// <returns>true = hotkey editor</returns>
        public static bool GetIsHotKeyEditor(UIElement element)
        {
            return (bool)element.GetValue(IsHotKeyEditorProperty);
        }
        #endregion
        #region ---------- Events --------------------------------------------

        /// <summary>
        /// when IsHotKeyEditor property changed, then add/remove TextBox_PreviewKeyDown
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void OnIsHotKeyEditorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            if ((bool)e.NewValue)
            {
                // Setting false removes the handler, so toggling the property never subscribes
                // twice.
                textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
            }
            else
            {
                textBox.PreviewKeyDown -= TextBox_PreviewKeyDown;
            }
        }

        /// <summary>
        /// Fill Textbox with content from the PreviewKeyDown event
        /// </summary>
        /// <param name="sender">object from control</param>
        /// <param name="e">KeyEvent args</param>
        private static void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            HotKey hotkey = textBox.Tag as HotKey;

            if (!_ignoredKey.Contains(e.Key))
            {
                // While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
                // Alt pressed alone therefore also reaches the ignore check.
                if (e.Key != Key.System || (e.Key == Key.System && !_ignoredKey.Contains(e.SystemKey)))
                {
                    // if presed key is SystemKey, the acutal key has to be selcted with SystemKey property
                    Key key = e.Key == Key.System && !_ignoredKey.Contains(e.SystemKey) ? e.SystemKey : e.Key;

                    // If the box already has text but the Tag holds no HotKey, the first key press
                    // only clears the box. The next press starts a new entry.
                    if (!string.IsNullOrWhiteSpace(textBox.Text) && hotkey == null)
                    {
                        textBox.Text = string.Empty;
                    }
                    else
                    {
                        // KeyInterop gives the Win32 virtual-key code, which the Windows Forms
                        // Keys values match.
                        HotKey newHotKey = new HotKey
                        {
                            Ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control,
                            Alt = (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt,
                            Shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift,
                            Key = (F.Keys)KeyInterop.VirtualKeyFromKey(key)
                        };

                        // The new text is the Tag hotkey's text, then ", " only if the box was
                        // non-empty, then the new combination.
                        textBox.Text = string.Format(
                            "{0}{1}{2}",
                            hotkey != null ? hotkey.ToString() : string.Empty,
                            string.IsNullOrWhiteSpace(textBox.Text) ? string.Empty : ", ",
                            newHotKey.ToString());

                        // Puts the caret at the end so the box shows the newest combination.
                        textBox.SelectionStart = textBox.Text.Length;
                        textBox.SelectionLength = 0;
                    }
                }
            }

            // Always handled, so no key press, not even an ignored modifier, reaches the TextBox
            // as typed input.
            e.Handled = true;
        }
        #endregion
    }
}
