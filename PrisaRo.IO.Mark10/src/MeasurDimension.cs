namespace PrisaRo.IO.Mark10
{
  /// <summary>
  /// Enumeration of gauge measurable dimension.
  /// </summary>
  public enum MeasurDimension
  {
    /// <summary>
    /// Force is measured.
    /// </summary>
    Force,
    /// <summary>
    /// Torque is measured.
    /// </summary>
    Torque,
    /// <summary>
    /// Distance is measured.
    /// </summary>
    Distance,
    /// <summary>
    /// Speed is measured.
    /// </summary>
    Speed
  }
}
