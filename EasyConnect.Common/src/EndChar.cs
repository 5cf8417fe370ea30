/*
 * Defines the tokens a telegram is built from and the supported device models. ToEndCharString
 * turns an EndChar into its token text through the EndCharAttribute on the member, and GuiSettings
 * builds its default telegram from these strings.
 */
using PrisaRo.IO;

namespace EasyConnect.Common
{
    public enum EndChar
    {
        [EndCharAttribute("VALUE", EndCharAttribute.CharCommandType.Value)]
        VALUE,
        [EndCharAttribute("UNIT", EndCharAttribute.CharCommandType.Value)]
        UNIT,
        [EndCharAttribute("TAB", EndCharAttribute.CharCommandType.Comand)]
        TAB,
        [EndCharAttribute("ENTER", EndCharAttribute.CharCommandType.Comand)]
        ENTER,
        [EndCharAttribute("TEXT", EndCharAttribute.CharCommandType.Variabel)]
        TEXT,
        [EndCharAttribute("DATE/TIME", EndCharAttribute.CharCommandType.Value)]
        DATETIME
    }

    public enum ModelType
    {
        [EnumLocalizer("M5 / M7")]
        M5_7,
        [EnumLocalizer("ESM301")]
        ESM301,
        [EnumLocalizer("ESM303 / 1500")]
        ESM303
    }

    public static class EndCharEnumExtension
    {
        /// <summary>
        /// Example: TAB carries a Comand attribute and yields "{TAB}", while DATETIME carries a
        /// Value attribute and yields "[DATE/TIME]".
        /// </summary>
        public static string ToEndCharString(this EndChar endChar)
        {
            return PrisaRoEnumHelper.GetAttribute<EndCharAttribute>(endChar).StringValue;
        }
    }
}
