/*
 * Exception for a measurement in an unexpected unit. It stores both units and builds its message
 * from their localized display strings through PrisaRoEnumHelper.UnitToString.
 */
using System;

namespace PrisaRo.IO
{
    public class WrongUnitException : Exception
    {
        public Unit ExpectedUnit { get; }
        public Unit ReceivedUnit { get; }

        public WrongUnitException(Unit expectedUnit, Unit receivedUnit) : base($"Expected Unit: {PrisaRoEnumHelper.UnitToString(expectedUnit)}, Received Unit: {PrisaRoEnumHelper.UnitToString(receivedUnit)}")
        {
            ExpectedUnit = expectedUnit;
            ReceivedUnit = receivedUnit;
        }
    }
}
