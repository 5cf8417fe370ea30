/*
 * A gauge used alone, so its test-stand type is None.
 */
namespace PrisaRo.IO.Mark10
{
    public sealed class GaugeDevice : Gauge
    {
        public GaugeDevice(ModelType model) : base(model)
        {}
    }
}
