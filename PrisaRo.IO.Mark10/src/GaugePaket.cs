/*
 * Holds one received text line and parses it on demand into what the message classes need: a
 * measurement, a settings list, model and serial text, an error code, or test-stand states. Each
 * message class calls exactly one of these public getters by name through reflection in its
 * Accept. The getter names must therefore stay as they are.
 */
using System;
using System.Globalization;
using System.Linq;
using PrisaRo.IO.Mark10.Messages;

namespace PrisaRo.IO.Mark10
{
    internal sealed class GaugePaket : Paket
    {
        public string Message { get; }

        public GaugePaket(string telegram)
        {
            Message = telegram;
        }

        /// <summary>
        /// First lets MeasurValue parse the whole line. If that throws, it falls back to splitting
        /// the line into a leading numeric part and its letters. For example, "12.5lbF" gives the
        /// value 12.5 and the letters "lbF", which are uppercased to "LBF" and parsed as a Unit
        /// name if one matches.
        /// </summary>
        public MeasurValue GetMeasurValue()
        {
            try
            {
                return new MeasurValue(Message);
            }
            catch
            {
                try
                {
                    double? value = null;
                    var unit = Unit.NONE;

                    try
                    {
                        // Takes every character before the first letter. If that text is not a
                        // number, for example because it is empty, the value stays null.
                        value = Convert.ToDouble(
                            new string(
                                Message.TakeWhile(c => !char.IsLetter(c))
                                    .ToArray()),
                            CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                    // Collects every letter in the line wherever it stands, so letters separated
                    // by digits or spaces are joined together.
                    string type = new string(Message.Where(c => char.IsLetter(c))
                        .ToArray());
                    try
                    {
                        try
                        {
                            // Unit text that matches no Unit name becomes NONE.
                            unit = (Unit)Enum.Parse(typeof(Unit), type.ToUpper(CultureInfo.InvariantCulture));
                        }
                        catch
                        {
                            unit = Unit.NONE;
                        }
                    }
                    catch (FormatException)
                    {
                        unit = Unit.NONE;
                    }
                    // Returns whatever parts were parsed, so a line without a number still yields
                    // its unit with a null value.
                    return new MeasurValue(value, unit);
                }
                catch (NullReferenceException)
                {
                    return new MeasurValue(null, Unit.NONE);
                }
            }
        }

        /// <summary>
        /// Splits on ';' and takes the first five fields in order, plus the last field as the
        /// battery. Fields between the fifth and the last are ignored, and with exactly five fields
        /// the fifth serves twice. Fewer than five fields throws IndexOutOfRangeException.
        /// </summary>
        public SettingList GetSettingsList()
        {
            var values = Message.Split(new char[] { ';' });
            return new SettingList(values[0], values[1], values[2],
                values[3], values[4], values[values.Length - 1]);
        }

        /// <summary>
        /// Returns the whole line unchanged. ModelNumber and SerialNumber cut out the part after
        /// the colon themselves.
        /// </summary>
        public string GetModelNumber()
        {
            return Message;
        }

        public string GetSerialNumber()
        {
            return Message;
        }

        /// <summary>
        /// Casts the first run of digits to GaugeError, so "*10" gives 10, IllegalCommand. With no
        /// digits the match is empty, Convert.ToInt32 throws FormatException, and None is returned.
        /// Numbers missing from the enum still cast, giving an unnamed value.
        /// </summary>
        public CommandError.GaugeError GetError()
        {
            try
            {
                return
                    (CommandError.GaugeError)
                        Convert.ToInt32(
                            System.Text.RegularExpressions.Regex.Match(
                                Message, @"\d+").Value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return CommandError.GaugeError.None;
            }
        }

        /// <summary>
        /// Splits on single spaces, skips the empty tokens that repeated spaces produce, and maps
        /// each remaining token to a state. An unknown token adds None rather than being dropped,
        /// so the positions TestStandStatus relies on stay aligned. For example, "U M UL" gives
        /// moving up, manual mode and at upper limit.
        /// </summary>
        public TestStandState[] GetTestStandState()
        {
            var states = Message.Split(new char[] { ' ' });
            var value = new System.Collections.Generic.List<TestStandState>(3);
            foreach (var s in states)
            {
                if (string.IsNullOrEmpty(s))
                {
                    continue;
                }

                switch (s)
                {
                    case "U":
                        value.Add(TestStandState.CrosshadMovingUp);
                        break;
                    case "D":
                        value.Add(TestStandState.CrossheadMovingDown);
                        break;
                    case "S":
                        value.Add(TestStandState.CrossheadStopped);
                        break;
                    case "C":
                        value.Add(TestStandState.CycleMode);
                        break;
                    case "L":
                        value.Add(TestStandState.LimitMode);
                        break;
                    case "M":
                        value.Add(TestStandState.ManualMode);
                        break;
                    case "UL":
                        value.Add(TestStandState.CrossheadAtUpperLimit);
                        break;
                    case "DL":
                        value.Add(TestStandState.CrossheadAtLowerLimit);
                        break;
                    case "CCW":
                        value.Add(TestStandState.CrossheadMovingCcw);
                        break;
                    case "CW":
                        value.Add(TestStandState.CrossheadMovingCW);
                        break;
                    case "CCWL":
                        value.Add(TestStandState.CrossheadAtCcwLimit);
                        break;
                    case "CWL":
                        value.Add(TestStandState.CrossheadAtCWLimit);
                        break;
                    default:
                        value.Add(TestStandState.None);
                        break;
                }
            }
            return value.ToArray();
        }
    }
}
