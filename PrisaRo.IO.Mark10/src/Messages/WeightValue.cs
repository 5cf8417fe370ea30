/*
 * Message for measurement replies starting with a space, a minus sign or a digit. Accept obtains a
 * MeasurValue from the packet by reflection, and ToString shows it.
 */
namespace PrisaRo.IO.Mark10.Messages
{
    [Accepts(" ")]
    [Accepts("-")]
    [Accepts("0")]
    [Accepts("1")]
    [Accepts("2")]
    [Accepts("3")]
    [Accepts("4")]
    [Accepts("5")]
    [Accepts("6")]
    [Accepts("7")]
    [Accepts("8")]
    [Accepts("9")]
    public class WeightValue : Message
    {
        public MeasurValue Value { get; private set; }

        public override void Accept(Paket paket)
        {
            var function = typeof(GaugePaket).GetMethod("GetMeasurValue");

            Value = (MeasurValue)function.Invoke(paket, null);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
