/*
 * Base for device descriptions, holding a model and a test-stand type, plus a helper that counts
 * the decimal places of a resolution.
 */
using System;
using System.Globalization;
using System.Linq;

namespace PrisaRo.IO.Mark10
{
    public abstract class Gauge
    {
        public TestStandType TestStandType { get; }
        public ModelType Model { get; }

        protected Gauge(TestStandType type, ModelType model)
        {
            TestStandType = type;
            Model = model;
        }

        protected Gauge(ModelType model)
        {
            TestStandType = TestStandType.None;
            Model = model;
        }

        private Gauge()
        { }

        public static int Digit(double resolution)
        {
            // Counts the characters after the first point in the invariant-culture text: 0.05
            // gives "0.05" and so 2; 10 gives 0.
            return resolution.ToString(CultureInfo.InvariantCulture)
                .SkipWhile(c => c != '.').Skip(1).Count();
        } 
    }
}
