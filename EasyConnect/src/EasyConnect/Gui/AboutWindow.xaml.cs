namespace EasyConnect.Gui
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Navigation;

    /// <summary>
    /// Display about window for application
    /// </summary>
    public partial class AboutWindow : BaseWindow
    {
        #region ---------- Constructors --------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutWindow"/> class.
        /// </summary>
        /// <param name="parent">Window object for owner</param>
        public AboutWindow(MainWindow parent)
            : base(parent)
        {
            // InitializeComponent has to run first so the named text blocks and labels exist
            // before the constructor writes to them.
            this.InitializeComponent();

            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Run runApplication = new Run(string.Format(
                    App.CultureInfo,
                    "{0} - {1}",
                    Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title,
                    version));

            this.AboutTextBlock_Application.Inlines.Add(runApplication);
            this.AboutTextBlock_Application.FontWeight = FontWeights.Normal;

            string licenceData = string.Empty;
            string breakLine = Environment.NewLine;

            // The license fields become four lines: customer name, address, city and country
            // joined by a space, then the license number.
            License license = App.Instance.LicenseData;
            licenceData += license.CustomerName + breakLine;
            licenceData += license.Address + breakLine;
            licenceData += license.City + " " + license.Country + breakLine;
            licenceData += license.LicenseNumber;

            Run runLicenseData = new Run(licenceData);
            this.AboutTextBlock_LicenseData.Inlines.Add(runLicenseData);
            this.AboutTextBlock_LicenseData.FontWeight = FontWeights.Normal;

            this.About_Copyright.Content =
                Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;

            // Each ", " in the company attribute becomes a line break, so "A, B" is shown on two
            // lines.
            AboutTextBlock_Owner.Text = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyCompanyAttribute>().Company.Replace(", ", Environment.NewLine);
            AboutTextBlock_Owner.FontWeight = FontWeights.Normal;
            // The link target is read from the "About_DeveloperUrl" resource, and FindResource
            // throws if that key is not found.
            this.HyperlinkOwner.NavigateUri = new Uri((string)FindResource("About_DeveloperUrl"));
        }
        #endregion
        #region ---------- Events --------------------------------------------

        /// <summary>
        /// Close the window
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Escape key closes the window; other keys are ignored.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Close the window with left mouse button
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A left click anywhere on the window that reaches this handler closes the dialog.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.Close();
            }
        }

        private void HyperlinkOwner_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The URI is started as a process, and Handled stops the hyperlink from handling the
            // navigation itself.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void HyperlinkOwner_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor applies to the whole application, so MouseLeave must clear it.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void HyperlinkOwner_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }
        #endregion
    }
}
