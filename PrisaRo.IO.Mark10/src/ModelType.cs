namespace PrisaRo.IO.Mark10
{
  /// <summary>
  /// Mark-10 gauges and device controllers.
  /// </summary>
  public enum ModelType
  {
    /// <summary>
    /// None device controller or gauge type.
    /// </summary>
    None = 0,
    /// <summary>
    /// M5 gauge.
    /// </summary>
    M5 = 1,
    /// <summary>
    /// M5i gauge.
    /// </summary>
    M5i = 2,
    /// <summary>
    /// M7 gauge.
    /// </summary>
    M7 = 3,
    /// <summary>
    /// M7i gauge.
    /// </summary>
    M7i = 4,
    /// <summary>
    /// DC4060 device controller.
    /// </summary>
    DC4060 = 5,
    /// <summary>
    /// DC40XX device controller.
    /// </summary>
    DC40XX = 6,
    /// <summary>
    /// WT3-201M gauge.
    /// </summary>
    WT3_201M = 7
  }
}
