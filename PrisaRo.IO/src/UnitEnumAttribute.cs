/*
 * Describes one Unit enum field with its display text, physical dimension, unit system and unit
 * value. PrisaRoEnumHelper.UnitToString reads LocalizedUnit, and the internal constructor limits
 * use to this assembly.
 */
using System;

namespace PrisaRo.IO
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class UnitEnumAttribute : Attribute
    {
        public UnitSystem UnitSystem { get; }
        public PhysicalDimension Dimension { get; }
        public string LocalizedUnit { get; }
        public Unit Unit { get; }
       
        internal UnitEnumAttribute(string localizedUnit, PhysicalDimension dimension, UnitSystem system, Unit unit)
        {
            Unit = unit;
            LocalizedUnit = localizedUnit;
            Dimension = dimension;
            UnitSystem = system;
        }
    }
}
