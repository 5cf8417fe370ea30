/*
 * Holds a single string for an enum member; ModelType uses it to carry the display text of each
 * device model.
 */
namespace EasyConnect.Common
{
    public class EnumLocalizerAttribute : System.Attribute
    {
        public string LocalizingResource { get; }

        public EnumLocalizerAttribute(string localizingResource)
        {
            LocalizingResource = localizingResource;
        }
    }
}
