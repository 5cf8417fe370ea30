namespace PrisaRo.IO.Mark10
{
  /// <summary>
  /// Mark-10 test stands and None.
  /// </summary>
  public enum TestStandType
  {
    /// <summary>
    /// No test stand.
    /// </summary>
    None = 0,
    /// <summary>
    /// ESM-303 test stand.
    /// </summary>
    ESM303 = 1,
    /// <summary>
    /// ESM-1500 test stand.
    /// </summary>
    ESM1500 = 2,
    /// <summary>
    /// TSF-M test stand.
    /// </summary>
    TSFM = 3,
    /// <summary>
    /// TSF-T test stand.
    /// </summary>
    TSTM = 4
  }
}
