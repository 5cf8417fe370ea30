/*
 * Collects a customer's name and address for a license request and either writes them to a text
 * file or opens an e-mail draft. The constructor fills in the request ID, machine name, product
 * title and region. Each text change runs CheckData, which turns both action buttons on or off
 * together. SendMail and SaveFile send the same eight fields in the same order. _sendFileTo is
 * built once and reused for the label, the file's first line and the confirmation dialog.
 */
namespace EasyConnect.Gui
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using MahApps.Metro.Controls.Dialogs;
    using F = System.Windows.Forms;

    /// <summary>
    /// Display customer information to create a customer request
    /// </summary>
    public partial class LicenseInformationWindow : BaseWindow
    {
        #region ---------- Fields --------------------------------------------

        /// <summary>
        /// Request identifier passed to the constructor; it is shown in its text box and used in
        /// the saved file's name.
        /// </summary>
        private string _requestCode;
        /// <summary>
        /// Instruction text made by inserting the "About_Email" resource into the
        /// "LicenseInformationMsg_SendFileTo" format.
        /// </summary>
        private string _sendFileTo;
        #endregion

        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseInformationWindow"/> class.
        /// </summary>
        /// <param name="parent">Window object from owner</param>
        /// <param name="request">Request ID</param>
        public LicenseInformationWindow(MainWindow parent, string request)
            : base(parent)
        {
            this.InitializeComponent();
            _requestCode = request;

            // Generate string for sending file to
            _sendFileTo = string.Format(
                (string)FindResource("LicenseInformationMsg_SendFileTo"),
                (string)FindResource("About_Email"));

            this.LicenseInformationTextBox_RequestID.Text = _requestCode;
            this.LicenseInformationTextBox_PCName.Text = Environment.MachineName;

            var titleInfo = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyTitleAttribute>();

            this.LicenseInformationTextBox_Product.Text = titleInfo.Title;
            // The country box starts with the display name of the current region and is one of the
            // fields CheckData requires.
            this.LicenseInformationTextBox_Country.Text = RegionInfo.CurrentRegion.DisplayName;
            this.LicenseInformationLabel_SendDataTo.Content = _sendFileTo;

            // Set default focus to name input
            this.LicenseInformationTextBox_Name.Focus();
        }
        #endregion
        #region ---------- Methods -------------------------------------------

        /// <summary>
        /// Action by clicking on save button
        /// </summary>
        private async void LicenseInformationButton_SaveTextFile_Click(
            object sender,
            RoutedEventArgs e)
        {
            // The window closes only when SaveFile returns true; cancelling the folder dialog
            // leaves it open.
            if (await this.SaveFile())
            {
                this.Close();
            }
        }

        /// <summary>
        /// Action by clicking on email button
        /// </summary>
        private void LicenseInformationButton_SendEMail_Click(
            object sender,
            RoutedEventArgs e)
        {
            this.SendMail();
        }

        /// <summary>
        /// Open e-mail client with request informations for receipt
        /// </summary>
        private void SendMail()
        {
            string mailto = string.Empty;
            // Each field is escaped on its own and then followed by "%0D", so the body shows one
            // field per line and the separator is not escaped a second time.
            string breakCharacter = "%0D";
            string[] data = new string[]
            {
                this.LicenseInformationTextBox_Name.Text,
                this.LicenseInformationTextBox_Adress.Text,
                this.LicenseInformationTextBox_ZipCode.Text,
                this.LicenseInformationTextBox_City.Text,
                this.LicenseInformationTextBox_Country.Text,
                this.LicenseInformationTextBox_RequestID.Text,
                this.LicenseInformationTextBox_PCName.Text,
                this.LicenseInformationTextBox_Product.Text,
            };

            foreach (string d in data)
            {
                mailto += Uri.EscapeDataString(d) + breakCharacter;
            }

            string mail = (string)FindResource("About_Email");
            string emailMessage = (string)FindResource("LicenseInformation_EmailRequest");
            // Gives a subject such as "[Name] ==> Product Request text", with the name field in
            // brackets.
            string subject = string.Format(
                "[{0}] ==> {1} {2}",
                data[0],
                Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title,
                emailMessage);

            // The subject is escaped here, while the body was already escaped field by field; the
            // address is inserted as it stands.
            Process.Start(string.Format(
                "mailto:{0}?subject={1}&body={2}",
                mail,
                Uri.EscapeDataString(subject),
                mailto));
        }

        /// <summary>
        /// Save Request information in textfile
        /// </summary>
        /// <returns>true if the file was saved</returns>
        private async Task<bool> SaveFile()
        {
            string path = string.Empty;

            // The WinForms folder dialog is disposed by the using block, including on the early
            // return when the user cancels.
            using (F.FolderBrowserDialog folderDialog = new F.FolderBrowserDialog())
            {
                // Using regional text from resource
                folderDialog.Description =
                    (string)this.FindResource("LicenseInformationFolderBrowser_SaveLIcenseFile");

                if (folderDialog.ShowDialog() == F.DialogResult.OK)
                {
                    path = folderDialog.SelectedPath;
                }
                else
                {
                    // cancel by user
                    return false;
                }
            }

            // Produces a name such as "[PC01] 1234.txt"; only the PC name goes through
            // FileHandling.ValidateFileName.
            string createFile = string.Format(
                "[{0}] {1}.{2}",
                FileHandling.ValidateFileName(this.LicenseInformationTextBox_PCName.Text),
                this.LicenseInformationTextBox_RequestID.Text,
                "txt");

            // File.CreateText replaces any file of the same name in the chosen folder.
            using (StreamWriter text = File.CreateText(Path.Combine(path, createFile)))
            {
                // The file starts with the send-to instruction and a separator line, followed by
                // the eight fields used in the e-mail body.
                List<string> dataList = new List<string>()
                {
                    _sendFileTo,
                    "=======================================================================",
                    this.LicenseInformationTextBox_Name.Text,
                    this.LicenseInformationTextBox_Adress.Text,
                    this.LicenseInformationTextBox_ZipCode.Text,
                    this.LicenseInformationTextBox_City.Text,
                    this.LicenseInformationTextBox_Country.Text,
                    this.LicenseInformationTextBox_RequestID.Text,
                    this.LicenseInformationTextBox_PCName.Text,
                    this.LicenseInformationTextBox_Product.Text,
                };

                foreach (string data in dataList)
                {
                    text.WriteLine(data);
                }
            }

            string title = (string)this.FindResource("LicenseInformationCap_SendFileTo");

            MetroDialogSettings settings = new MetroDialogSettings()
            {
                AffirmativeButtonText = (string)this.FindResource("Application_MetroDialogButton_Ok"),
            };

            // Awaiting the dialog delays the true result, and so the closing of the window, until
            // the user confirms the message.
            await this.ShowMessageBoxAsync(
                title,
                _sendFileTo,
                MessageDialogStyle.Affirmative,
                settings);

            return true;
        }
        #endregion

        #region ---------- Events --------------------------------------------

        /// <summary>
        /// Action by Click CloseWindow-Button
        /// </summary>
        private void LicenseInformationButton_Abort_Click(
            object sender,
            RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Check user data byte text input
        /// </summary>
        private void LicenseInformationTextBox_TextChanged(
            object sender,
            TextChangedEventArgs e)
        {
            // The empty catch swallows a NullReferenceException, leaving the button states
            // unchanged when a control used here is still null.
            try
            {
                if (this.CheckData())
                {
                    this.LicenseInformationButton_SaveTextFile.IsEnabled = true;
                    this.LicenseInformationButton_SendEMail.IsEnabled = true;
                }
                else
                {
                    // no dContent in textbox, button not enabled
                    this.LicenseInformationButton_SaveTextFile.IsEnabled = false;
                    this.LicenseInformationButton_SendEMail.IsEnabled = false;
                }
            }
            catch (System.NullReferenceException)
            {
            }
        }
        /// <summary>
        /// Check user input content
        /// </summary>
        /// <returns>true if input content is valid</returns>
        private bool CheckData()
        {
            // The first empty field decides the result; whitespace-only text counts as filled, and
            // request ID, PC name and product are not checked.
            bool result = true;

            if (string.IsNullOrEmpty(this.LicenseInformationTextBox_Name.Text))
            {
                result = false;
            }
            else if (string.IsNullOrEmpty(this.LicenseInformationTextBox_Adress.Text))
            {
                result = false;
            }
            else if (string.IsNullOrEmpty(this.LicenseInformationTextBox_ZipCode.Text))
            {
                result = false;
            }
            else if (string.IsNullOrEmpty(this.LicenseInformationTextBox_City.Text))
            {
                result = false;
            }
            else if (string.IsNullOrEmpty(this.LicenseInformationTextBox_Country.Text))
            {
                result = false;
            }

            return result;
        }
        #endregion
    }
}
