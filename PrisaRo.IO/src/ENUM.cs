/*
 * Defines the enums that classify measurement units. Each Unit member carries a UnitEnum attribute
 * that pairs it with a display symbol, a PhysicalDimension and a UnitSystem, and passes the member
 * itself as the last argument.
 */
namespace PrisaRo.IO
{
    /// <summary>
    /// Common is the system used for the degree, rpm, electrical, Cof and percent units below.
    /// </summary>
    public enum UnitSystem
    {
        Common,
        Metric,
        Imperial
    }

    /// <summary>
    /// Values are explicit, from 0x00 to 0x05. None is the dimension given to NONE, COF and
    /// PERCENT.
    /// </summary>
    public enum PhysicalDimension
    {
        None = 0x00,
        Force = 0x01,
        Torque = 0x02,
        Speed  = 0x03,
        Length = 0x04,
        Electric =0x05,
    }

    /// <summary>
    /// Every member has an explicit hex value, so reordering members keeps their numeric values.
    /// Declaration order and numeric order differ, and not every number in the range is used.
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// The final attribute argument names the member being declared, so each attribute refers
        /// back to the unit it decorates.
        /// </summary>
        [UnitEnum("None", PhysicalDimension.None, UnitSystem.Metric, NONE)]
        NONE = 0x00,
        [UnitEnum("mm", PhysicalDimension.Length, UnitSystem.Metric, MM)]
        MM = 0x01,
        [UnitEnum("kg", PhysicalDimension.Force, UnitSystem.Metric, KGF)]
        KGF = 0x02,
        [UnitEnum("g", PhysicalDimension.Force, UnitSystem.Metric, GF)]
        GF = 0x03,
        [UnitEnum("N", PhysicalDimension.Force, UnitSystem.Metric, N)]
        N = 0x04,
        [UnitEnum("kN", PhysicalDimension.Force, UnitSystem.Metric, KN)]
        KN = 0x05,
        [UnitEnum("MN", PhysicalDimension.Force, UnitSystem.Metric, MN)]
        MN = 0x06,
        [UnitEnum("t", PhysicalDimension.Force, UnitSystem.Metric, TON)]
        TON = 0x07,

        [UnitEnum("kgm", PhysicalDimension.Torque, UnitSystem.Metric, KGM)]
        KGM = 0x08,
        [UnitEnum("kgfmm", PhysicalDimension.Torque, UnitSystem.Metric, KGMM)]
        KGMM = 0x09,
        [UnitEnum("gcm", PhysicalDimension.Torque, UnitSystem.Metric, GCM)]
        GCM = 0x0A,
        [UnitEnum("Nm", PhysicalDimension.Torque, UnitSystem.Metric, NM)]
        NM = 0x0B,
        [UnitEnum("cNm", PhysicalDimension.Torque, UnitSystem.Metric, NCM)]
        NCM = 0x0C,

        [UnitEnum("mNm", PhysicalDimension.Torque, UnitSystem.Metric, NMM)]
        NMM = 0x0D,
        /// <summary>
        /// Declared among the metric torque units but numbered 0x1E, after PERCENT at 0x1C; 0x1D
        /// has no member.
        /// </summary>
        [UnitEnum("uNm", PhysicalDimension.Torque, UnitSystem.Metric, UNM)]
        UNM = 0x1E,

        /// <summary>
        /// The imperial units take the consecutive values 0x0E through 0x13.
        /// </summary>
        [UnitEnum("lb", PhysicalDimension.Force, UnitSystem.Imperial, LBF)]
        LBF = 0x0E,
        [UnitEnum("oz", PhysicalDimension.Force, UnitSystem.Imperial, OZF)]
        OZF = 0x0F,
        [UnitEnum("lbFft", PhysicalDimension.Torque, UnitSystem.Imperial, LBFFT)]
        LBFFT = 0x10,
        [UnitEnum("lbFin", PhysicalDimension.Torque, UnitSystem.Imperial, LBFIN)]
        LBFIN = 0x11,
        [UnitEnum("ozFin", PhysicalDimension.Torque, UnitSystem.Imperial, OZFIN)]
        OZFIN = 0x12,
        [UnitEnum("in", PhysicalDimension.Length, UnitSystem.Imperial, IN)]
        IN = 0x13,

        /// <summary>
        /// The Common units run from 0x14 upward.
        /// </summary>
        [UnitEnum("°", PhysicalDimension.Length, UnitSystem.Common, DEG)]
        DEG = 0x14,
        [UnitEnum("1/min", PhysicalDimension.Speed, UnitSystem.Common, RPM)]
        RPM = 0x15,
        [UnitEnum("W", PhysicalDimension.Electric, UnitSystem.Common, WATT)]
        WATT = 0x16,
        [UnitEnum("Cof", PhysicalDimension.None, UnitSystem.Common, COF)]
        COF = 0x17,

        [UnitEnum("V", PhysicalDimension.Electric, UnitSystem.Common, VOLT)]
        VOLT = 0x18,
        [UnitEnum("A", PhysicalDimension.Electric, UnitSystem.Common, AMP)]
        AMP = 0x19,
        [UnitEnum("mA", PhysicalDimension.Electric, UnitSystem.Common, MAMP)]
        MAMP = 0x1A,
        [UnitEnum("ȴ", PhysicalDimension.Electric, UnitSystem.Common, OHM)]
        OHM = 0x1B,

        [UnitEnum("%", PhysicalDimension.None, UnitSystem.Common, PERCENT)]
        PERCENT = 0x1C,
    }
}
