namespace PrisaRo.IO.Mark10
{
  /// <summary>
  /// Gauge supported BaudRates.
  /// </summary>
  public enum BaudRate : int
  {
    /// <summary>
    /// None.
    /// </summary>
    None = 0,
    /// <summary>
    /// 300 bit per second.
    /// </summary>
    Baud300 = 300,
    /// <summary>
    /// 1200 bit per second.
    /// </summary>
    Baud1200 = 1200,
    /// <summary>
    /// 9600 bit per second.
    /// </summary>
    Baud9600 = 9600,
    /// <summary>
    /// 19200 bit per second.
    /// </summary>
    Baud19200 = 19200,
    /// <summary>
    /// 38400 bit per second.
    /// </summary>
    Baud38400 = 38400,
    /// <summary>
    /// 115200 bit per second.
    /// </summary>
    Baud115200 = 115200
  }
}
