/*
 * A gauge mounted on a test stand, described by both the stand type and the model.
 */
namespace PrisaRo.IO.Mark10
{
    public sealed class TestStandDevice : Gauge
    {
        public TestStandDevice(TestStandType standType, ModelType model) : base(standType, model)
        {}
    }
}
