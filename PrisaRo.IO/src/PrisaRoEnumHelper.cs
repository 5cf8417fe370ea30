using System;

namespace PrisaRo.IO
{
    /// <summary>
    ///     Helper to get string Representation of the Enums.
    ///     Usage:  PrisaRoEnumHelper.GetAttribute<EnumHelperStringattribute>(unitEnum).LocalizedUnit;
    ///     or:     PrisaRoEnumHelper.UnitToString(unit);
    /// </summary>
    public static class PrisaRoEnumHelper
    {
        /// <summary>
        /// Reads the attribute from the enum field that has the value's name; a value with no named
        /// field makes GetMember return an empty array and indexing throws.
        /// </summary>
        public static T GetAttribute<T>(this Enum enummeration) where T: Attribute
        {
            if (enummeration == null)
                throw new ArgumentNullException(nameof(enummeration));

            var attrs = enummeration.GetType().GetMember(enummeration.ToString())[0].GetCustomAttributes(typeof(T), false);
            // Returns null when the attribute is absent, so callers that use the result directly
            // can throw NullReferenceException.
            if (attrs.Length == 0)
                return null;
            return (T)attrs[0];
        }

        /// <summary>
        /// Returns the Localized Unit string of a Unit, if fails return String.Empty
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string UnitToString(this Unit unit)
        {
            // The ?? only covers a null LocalizedUnit; a missing attribute throws before it is
            // reached.
            return GetAttribute<UnitEnumAttribute>(unit).LocalizedUnit ?? string.Empty;
        }

    }
}
