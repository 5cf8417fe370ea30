namespace EasyConnect.Gui
{
    using System.Globalization;

    /// <summary>
    /// One language of the language box, named like its Cultures folder, e.g. "de-CH"
    /// </summary>
    public class LanguageGuiType
    {
        /// <summary>
        /// Gets the culture name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageGuiType"/> class.
        /// </summary>
        /// <param name="name">Culture name of the folder</param>
        public LanguageGuiType(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Shows the language in its own words, e.g. "Deutsch (Schweiz)"
        /// </summary>
        public override string ToString()
        {
            return new CultureInfo(Name).NativeName;
        }
    }
}
