namespace PrisaRo.IO.Mark10.Commands
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Holds Mark-10 command with value for serial transmitting.
  /// </summary>
  public class M10Cmd : Command
  {
    /// <summary>
    /// Value for command.
    /// </summary>
    private readonly dynamic _parameter;

    /// <summary>
    /// Gauge connected to Mark-10 device.
    /// </summary>
    private readonly ModelType _gaugeType;

    /// <summary>
    /// Device controller for Gauge.
    /// </summary>
    private readonly ModelType _controller;

    /// <summary>
    /// Test stand used for testing.
    /// </summary>
    private readonly TestStandType _testStand;

    /// <summary>
    /// Gets the command message for sending to serial.
    /// </summary>
    public override string Message
    {
      get
      {
        // The message is rebuilt on every read, so reading it can throw when the command does not
        // suit the connected gauge or controller, or when a needed parameter is absent.
        return GetStringValue(Command, _parameter, _gaugeType, _controller, _testStand);
      }
    }

    /// <summary>
    /// Gets M10Command from command string.
    /// </summary>
    public M10Command Command
    {
      get
      {
        return (M10Command)Commando;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="M10Cmd"/> class.
    /// </summary>
    /// <param name="cmd">Mark-10 command using parameter types.</param>
    /// <param name="gaugeType">gauge type</param>
    /// <param name="testStand">test stand used for testing</param>
    public M10Cmd(Mark10Cmd cmd, ModelType gaugeType, TestStandType testStand)
    {
      this.Commando = cmd.Command;
      _parameter = cmd.Parameter;
      _gaugeType = gaugeType;
      _testStand = testStand;
      // The controller is derived from the test stand: ESM303 and ESM1500 map to DC4060, TSFM and
      // TSTM map to DC40XX, and every other stand maps to None.
      switch (testStand)
      {
        case TestStandType.ESM303:
        case TestStandType.ESM1500:
          _controller = ModelType.DC4060;
          break;
        case TestStandType.TSFM:
        case TestStandType.TSTM:
          _controller = ModelType.DC40XX;
          break;
        default:
          _controller = ModelType.None;
          break;
      }
    }

    /// <summary>
    /// Gets command string value.
    /// </summary>
    /// <param name="command">Mark-10 command</param>
    /// <param name="parameter">parameter for command</param>
    /// <param name="gaugeType">gauge type</param>
    /// <param name="controller">device controller</param>
    /// <param name="testStand">test stand used for testing</param>
    /// <returns>Mark-10 command message</returns>
    private static String GetStringValue(M10Command command, dynamic parameter, ModelType gaugeType, ModelType controller, TestStandType testStand)
    {
      String output = String.Empty;

      //Get command attributes types 
      Mark10EnumType[] attrs = command.GetType().GetMember(command.ToString())[0].GetCustomAttributes(typeof(Mark10EnumType), false) as Mark10EnumType[];
      bool breakError = true;
      // A command is accepted if its attribute lists either the gauge or the derived controller,
      // so a stand's controller can enable commands the gauge alone lacks.
      foreach (ModelType type in attrs[0].Types)
      {
        if (type == gaugeType || type == controller)
        {
          breakError = false;
          break;
        }
      }

      if (breakError)
      {
        throw new DeviceCommandTypeException(gaugeType, command);
      }

      //Set command value for transmit
      if (attrs.Length > 0)
      {
        output = attrs[0].Value;
      }

      //Does command have parameter
      if (attrs[0].HasParam)
      {
        if (parameter != null)
        {
          //every gauge has different max and min values for parameter
          try
          {
            // The value is clamped to the attribute's range, lower bound first. For example, with
            // Min 0 and Max 100, an input of 150 becomes 100 and an input of -5 becomes 0.
            if (attrs[0].Min > parameter)
            {
              parameter = attrs[0].Min;
            }
            if (attrs[0].Max < parameter)
            {
              parameter = attrs[0].Max;
            }

            // The attribute value is a format string that the formatted parameter is inserted
            // into. A parameter that cannot be used in it surfaces as
            // NoParameterInCommandException, not FormatException.
            output = String.Format(CultureInfo.InvariantCulture, output, GetParameter(parameter, command, testStand));
          }
          catch (FormatException)
          {
            // not valid parameter
            throw new NoParameterInCommandException(command);
          }
        }
        else
        {
          // Commands that require a value reject null instead of sending the bare command text.
          throw new NoParameterInCommandException(command);
        }
      }

      return output;
    }

    /// <summary>
    /// Formatt command parameter to string.
    /// </summary>
    /// <param name="parameter">command parameter</param>
    /// <param name="command">Mark-10 command</param>
    /// <param name="testStand">test stand type</param>
    /// <returns>formatted command parameter</returns>
    private static String GetParameter(double parameter, M10Command command, TestStandType testStand)
    {
      // Invariant culture keeps the decimal separator as '.', whatever the machine's locale is.
      CultureInfo cultureInfo = CultureInfo.InvariantCulture;
      switch (command)
      {
        case M10Command.AverageInitialDelay:
          return parameter.ToString("0.0", cultureInfo);
        case M10Command.StandSetSpeedMMPerMinute:
          // The ESM303 gets one decimal place and other stands get two. For example, 12.5 is sent
          // as "0012.5" on an ESM303 and as "0012.50" elsewhere.
          if (testStand == TestStandType.ESM303)
          {
            return parameter.ToString("0000.0", cultureInfo);
          }

          return parameter.ToString("0000.00", cultureInfo);
        case M10Command.StandSetSpeedInchPerMinute:
          // Zero padding fixes the field width, so 5.5 is sent as "05.50".
          return parameter.ToString("00.00", cultureInfo);
        case M10Command.StandSetSpeedToDegPerSecond:
          return parameter.ToString("00.00", cultureInfo);
        case M10Command.StandSetCycle:
          return parameter.ToString("0000", cultureInfo);
        case M10Command.StandSetLowerLimitMM:
        case M10Command.StandSetUpperLimitMM:
          return parameter.ToString("000.00", cultureInfo);
        case M10Command.StandSetLowerLimitInch:
        case M10Command.StandSetUpperLimitInch:
          return parameter.ToString("00.000", cultureInfo);
        case M10Command.StandSetLowerLimitDeg:
        case M10Command.StandSetUpperLimitDeg:
          return parameter.ToString("000000.0", cultureInfo);
        case M10Command.StandSetLowerLimitRev:
        case M10Command.StandSetUpperLimitRev:
          return parameter.ToString("0000.00", cultureInfo);
        default:
          // Commands not listed here get invariant text with no padding or fixed number of
          // decimals.
          return parameter.ToString(cultureInfo);
      }
    }
  }
}
