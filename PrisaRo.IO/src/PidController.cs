/*
 * PID controller that computes one clamped output per call from SetPoint and the latest
 * ProcessVariable. The integral term accumulates across calls and is itself kept within the output
 * limits. The derivative acts on the change in the measurement between its last two assignments,
 * not on the error.
 */
using System;

namespace PrisaRo.IO
{
    public sealed class PidController
    {
        
        public double GainProportional { get; set; }
        public double GainDerivative { get; set; }
        public double GainIntegral { get; set; }
        public double IntegralTerm { get; private set; }
        public double OutputMax { get; set; }
        public double OutputMin { get; set; }

        private double _processVariable;
        /// <summary>
        /// Each assignment shifts the previous value into ProcessVariableLast, so ProcessVariable
        /// should be set exactly once per ControlVariable call. The first assignment leaves
        /// ProcessVariableLast at 0.
        /// </summary>
        public double ProcessVariable { get => _processVariable;
            set {
                ProcessVariableLast = _processVariable;
                _processVariable = value;
            }
        }
        public double ProcessVariableLast { get; private set; }
        public double SetPoint { get; set; }

        /// <summary>
        /// The argument order is proportional, integral, derivative, then maximum before minimum.
        /// </summary>
        public PidController(double GainProportional, double GainIntegral, double GainDerivative, double OutputMax, double OutputMin)
        {
            this.GainDerivative = GainDerivative;
            this.GainIntegral = GainIntegral;
            this.GainProportional = GainProportional;
            this.OutputMax = OutputMax;
            this.OutputMin = OutputMin;

        }

        public override string ToString()
        {
            return $"PidController P: {GainProportional}; I:{GainIntegral}; D: {GainDerivative} Min: {OutputMin}; Max: {OutputMax}";
        }

        public double ControlVariable(TimeSpan timeSinceLastUpdate)
        {
            double error = SetPoint - ProcessVariable;

            if (GainIntegral != 0)
            {
                // integral term calculation
                IntegralTerm += GainIntegral * error * timeSinceLastUpdate.TotalSeconds;
                // Clamping the accumulated term to the output range keeps it from growing beyond
                // what the output can use.
                IntegralTerm = Clamp(IntegralTerm);
            }

            double dInput = 0;

            if (GainDerivative != 0)
            {
                // derivative (dInput) calculation
                var diff = _processVariable - ProcessVariableLast;
                // The rate is the change in measurement per elapsed second. For example, a rise
                // from 8 to 9 over 0.5 s with GainDerivative 2 gives a dInput of 4.
                dInput = GainDerivative * (diff / timeSinceLastUpdate.TotalSeconds);
            }
            // controlVariable calculation with clamp
            double controlVariable = (GainProportional * error)
                    + IntegralTerm
                    - dInput;
            // Example: GainProportional 2, SetPoint 10 and ProcessVariable 8 give a proportional
            // part of 4. The integral term is added to it and dInput subtracted before clamping.
            return Clamp(controlVariable);
        }

        /// <summary>
        /// The limits are inclusive: a value at or beyond either bound returns that bound.
        /// </summary>
        double Clamp(double variableToClamp)
        {
            if (variableToClamp <= OutputMin)
                return OutputMin;
            if (variableToClamp >= OutputMax)
                return OutputMax;
            return variableToClamp;
        }

    }
}
