/*
 * Pairs an optional double with a Unit enum value, serialized by data contract as "Value" and
 * "Unit". The unit's display text comes from its UnitEnumAttribute through PrisaRoEnumHelper. A
 * missing value prints as "-/-" followed by that text.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PrisaRo.IO
{
    [DataContract(Name = "MeasurValue")]
    public struct MeasurValue
    {
        [DataMember(Name = "Unit")]
        private Unit _unit;
        [DataMember(Name = "Value")]
        private double? _value;

        /// <summary>
        /// The stored value keeps full precision and only this getter rounds it, to six decimals.
        /// ToString() prints the unrounded field.
        /// </summary>
        public double? Value
        {
            get
            {
                if (!_value.HasValue) return null;
                return Math.Round(_value.Value,6);
            }
            set { _value = value; }
        }

        public Unit Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public MeasurValue(double? value, Unit unit)
        {
            _value = value;
            _unit = unit;            
        }

        /// <summary>
        /// Initializes a new instanc of <see cref="MeasurValue"/> from string
        /// such as "299,234 mmHg".
        /// </summary>
        /// <param name="value"></param>
        public MeasurValue(string value)
        {      
            // The text before the last space is parsed as a number in the current culture. The
            // last space-separated token is uppercased and parsed as a Unit name; an unknown unit
            // leaves _unit at its default. A string without a space makes Substring throw.
            _value = System.Convert.ToDouble(value.Substring(0, value.LastIndexOf(' ')));
            Enum.TryParse(value.Split(' ').Last().ToUpper(), out _unit);
        }

        public override string ToString()
        {
            if (_value == null)
                return $"-/- {PrisaRoEnumHelper.GetAttribute<UnitEnumAttribute>(_unit).LocalizedUnit}";

            return $"{_value} {PrisaRoEnumHelper.UnitToString(_unit)}";
        }

        /// <summary>
        /// Formatiert die Ausgabe des Measured Value auf eine bestimmte Anzahl von Nachkommastellen
        /// </summary>
        /// <param name="digit">Anzahl der Nachkommastellen</param>
        /// <returns></returns>
        public string ToString(int digit)
        {
            if (_value == null)
                return $"-/- {PrisaRoEnumHelper.UnitToString(_unit)}";

            // Rounds half away from zero, then formats with group separators. For example, 1234.5
            // with digit 0 gives 1235, shown as "1,235" in an English culture.
            var value = Math.Round(_value.Value,digit, MidpointRounding.AwayFromZero);
            var valueStr = value.ToString("N"+digit);

            return $"{valueStr} {PrisaRoEnumHelper.UnitToString(_unit)}";
        }                
    }
}
