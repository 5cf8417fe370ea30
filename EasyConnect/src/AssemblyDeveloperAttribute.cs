/// <summary>
/// Marks the developer of a type
/// </summary>
internal sealed class AssemblyDeveloperAttribute : System.Attribute
{
    #region ---------- Fields --------------------------------------------

    /// <summary>
    /// Set only in the constructor and exposed read-only through Developer, so the value never
    /// changes after the attribute is applied.
    /// </summary>
    private readonly string _developer;
    #endregion

    #region ---------- Get-/Set-Methods ----------------------------------

    /// <summary>
    /// Gets the developer name
    /// </summary>
    public string Developer
    {
        get
        {
            return this._developer;
        }
    }
    #endregion

    #region ---------- Constructors --------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyDeveloperAttribute"/> class.
    /// </summary>
    /// <param name="developer">Name of the developer</param>
    public AssemblyDeveloperAttribute(string developer)
    {
        this._developer = developer;
    }
    #endregion
}
